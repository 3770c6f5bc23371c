using System;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects
{
    /// <summary>
    /// Definition class of the cycle count task line.
    /// </summary>
    [SboTableDefinition(TordeniaCycleCountTaskLinesBravetorTable.NAME)]
    public class TordeniaCycleCountTaskLineMov : TordeniaBasicDocumentLine
    {
        public TordeniaCycleCountTaskLineMov() { }

        private string m_baseType;
        /// <summary>
        /// Gets or sets the base type.
        /// </summary>
        /// <value>The base type.</value>
        [SboColumnDefinition("BaseType", CanBeNull = false)]
        public string BaseType
        {
            get { return m_baseType; }
            set { m_baseType = value; }
        }

        private int? m_baseEntry;
        /// <summary>
        /// Gets or sets the base entry.
        /// </summary>
        /// <value>The base entry.</value>
        [SboColumnDefinition("BaseEntry", CanBeNull = false)]
        public int? BaseEntry
        {
            get { return m_baseEntry; }
            set { m_baseEntry = value; }
        }

        private string m_location;
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        [SboColumnDefinition("LocationCode", CanBeNull = false)]
        public string Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        private string m_itemCode;
        /// <summary>
        /// Gets or sets the item code.
        /// </summary>
        /// <value>The item code.</value>
        [SboColumnDefinition("ItemCode", CanBeNull = false)]
        public string ItemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }

        private string m_itemName;
        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <value>The name of the item.</value>
        [SboColumnDefinition("ItemName", CanBeNull = false)]
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }

        private string m_batchNumber;
        /// <summary>
        /// Gets or sets the batch number.
        /// </summary>
        /// <value>The batch number.</value>
        [SboColumnDefinition("BatchNumber", CanBeNull = false)]
        public string BatchNumber
        {
            get { return m_batchNumber; }
            set { m_batchNumber = value; }
        }

        private DateTime? m_expiryDate;
        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        [SboColumnDefinition("ExpiryDate", CanBeNull = false)]
        public DateTime? ExpiryDate
        {
            get { return m_expiryDate; }
            set { m_expiryDate = value; }
        }

        private double? m_counted;
        /// <summary>
        /// Gets or sets the counted.
        /// </summary>
        /// <value>The counted.</value>
        [SboColumnDefinition("CountedQuantity", CanBeNull = false)]
        public double? Counted
        {
            get { return m_counted; }
            set { m_counted = value; }
        }

        private double? m_qtyOnLocation;
        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        [SboColumnDefinition("QuantityOnLocation", CanBeNull = false)]
        public double? QtyOnLocation
        {
            get { return m_qtyOnLocation; }
            set { m_qtyOnLocation = value; }
        }

        private double? m_difference;
        /// <summary>
        /// Gets or sets the difference.
        /// </summary>
        /// <value>The difference.</value>
        [SboColumnDefinition("Difference", CanBeNull = false)]
        public double? Difference
        {
            get { return m_difference; }
            set { m_difference = value; }
        }

        private bool m_isCounted;
        /// <summary>
        /// Gets or sets the is counted.
        /// </summary>
        /// <value>The is counted.</value>
        [SboColumnDefinition("IsCounted", CanBeNull = false, SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool IsCounted
        {
            get { return m_isCounted; }
            set { m_isCounted = value; }
        }

        private int? m_userSign;
        /// <summary>
        /// Gets or sets the user sign.
        /// </summary>
        /// <value>The user sign.</value>
        [SboColumnDefinition("UserSign", CanBeNull = false, FieldFunctionType = TordeniaFieldFunctionType.LastUserSign)]
        public int? UserSign
        {
            get { return m_userSign; }
            set { m_userSign = value; }
        }

        private DateTime? m_updateDateTime;
        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        /// <value>The date time.</value>
        [SboColumnDefinition("UpdateDate", CanBeNull = true)]
        public DateTime? UpdateDate
        {
            get { return m_updateDateTime; }
            set { m_updateDateTime = value; }
        }

        private int? m_itriKey;
        /// <summary>
        /// Gets or sets the reference in itri.
        /// </summary>
        /// <value>The reference in itri.</value>
        [SboColumnDefinition("ItemTransactionalInfoKey", CanBeNull = true)]
        public int? ItriKey
        {
            get { return m_itriKey; }
            set { m_itriKey = value; }
        }

    }
}
