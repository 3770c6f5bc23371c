using System;
using System.Linq;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Generics;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Sbo.Garratec.OblaRo.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects
{
    /// <summary>
    /// Definition class of the cycle count task.
    /// </summary>
    [SboObjectType(TordeniaCycleCountTaskBravetorTable.NAME)]
    [SboTableDefinition(TordeniaCycleCountTaskBravetorTable.NAME)]
    [SboBusinessObject(typeof(TordeniaCycleCountTaskProviderOblaRo), true, TordeniaBoStyleVersion = 2)]
    public class TordeniaCycleCountTaskMov : TordeniaBasicDocument<TordeniaCycleCountTaskLineMov>
    {
        public TordeniaCycleCountTaskMov() { }

        private string m_fromLocation;
        /// <summary>
        /// Gets or sets the from location.
        /// </summary>
        /// <value>The from location.</value>
        [SboColumnDefinition("FromLocation", CanBeNull = true)]
        public string FromLocation
        {
            get { return m_fromLocation; }
            set { m_fromLocation = value; }
        }

        private string m_tolocation;
        /// <summary>
        /// Gets or sets the to location.
        /// </summary>
        /// <value>The to location.</value>
        [SboColumnDefinition("ToLocation", CanBeNull = true)]
        public string ToLocation
        {
            get { return m_tolocation; }
            set { m_tolocation = value; }
        }

        private string m_fromFloorLocation;
        /// <summary>
        /// Gets or sets the from floor location.
        /// </summary>
        /// <value>The from floor location.</value>
        [SboColumnDefinition("FromFloorLocation", CanBeNull = true)]
        public string FromFloorLocation
        {
            get { return m_fromFloorLocation; }
            set { m_fromFloorLocation = value; }
        }

        private string m_toFloorlocation;
        /// <summary>
        /// Gets or sets the to floor location.
        /// </summary>
        /// <value>The to floor location.</value>
        [SboColumnDefinition("ToFloorLocation", CanBeNull = true)]
        public string ToFloorLocation
        {
            get { return m_toFloorlocation; }
            set { m_toFloorlocation = value; }
        }

        private string m_fromBulckLocation;
        /// <summary>
        /// Gets or sets the from bulk location.
        /// </summary>
        /// <value>The from bulk location.</value>
        [SboColumnDefinition("FromBulckLocation", CanBeNull = true)]
        public string FromBulckLocation
        {
            get { return m_fromBulckLocation; }
            set { m_fromBulckLocation = value; }
        }

        private string m_toBulcklocation;
        /// <summary>
        /// Gets or sets the to bulk location.
        /// </summary>
        /// <value>The to bulk location.</value>
        [SboColumnDefinition("ToBulckLocation", CanBeNull = true)]
        public string ToBulckLocation
        {
            get { return m_toBulcklocation; }
            set { m_toBulcklocation = value; }
        }

        private string m_principalID;
        /// <summary>
        /// Gets or sets the principal ID.
        /// </summary>
        /// <value>The principal ID.</value>
        [SboColumnDefinition("PrincipalID", CanBeNull = true)]
        public string PrincipalID
        {
            get { return m_principalID; }
            set { m_principalID = value; }
        }

        private bool m_todaysPickedStock;
        /// <summary>
        /// Gets or sets the todays picked stock.
        /// </summary>
        /// <value>The todays picked stock.</value>
        [SboColumnDefinition("TodaysPickedStock", CanBeNull = false, SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool TodaysPickedStock
        {
            get { return m_todaysPickedStock; }
            set { m_todaysPickedStock = value; }
        }
        

        private bool m_allFloorlocations;
        /// <summary>
        /// Gets or sets the is all floor locations.
        /// </summary>
        /// <value>The is all floor locations.</value>
        [SboColumnDefinition("AllFloorLocations", CanBeNull = false, SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool AllFloorLocations
        {
            get { return m_allFloorlocations; }
            set { m_allFloorlocations = value; }
        }

        private bool m_allBulcklocations;
        /// <summary>
        /// Gets or sets the is all bulk locations.
        /// </summary>
        /// <value>The is all bulk locations.</value>
        [SboColumnDefinition("AllBulckLocations", CanBeNull = false, SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool AllBulckLocations
        {
            get { return m_allBulcklocations; }
            set { m_allBulcklocations = value; }
        }

        private string m_remarks;
        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        /// <value>The remarks.</value>
        [SboColumnDefinition("Remarks", CanBeNull = true)]
        public string Remarks
        {
            get { return m_remarks; }
            set { m_remarks = value; }
        }

        private bool m_showOnlyDifferences;
        /// <summary>
        /// Gets or sets the show only differences.
        /// </summary>
        /// <value>The show only differences.</value>
        [SboColumnDefinition("ShowOnlyDifferences", CanBeNull = false, SboBOColumnConverterType = typeof(SboBooleanConvertor))]
        public bool ShowOnlyDifferences
        {
            get { return m_showOnlyDifferences; }
            set { m_showOnlyDifferences = value; }
        }

        private int? m_taskVersion;
        /// <summary>
        /// Gets or sets the task version.
        /// </summary>
        /// <value>The task version.</value>
        [SboColumnDefinition("TaskVersion", CanBeNull = false)]
        public int? TaskVersion
        {
            get { return m_taskVersion; }
            set { m_taskVersion = value; }
        }

        private int? m_fromTime;
        /// <summary>
        /// Gets or sets the from time.
        /// </summary>
        /// <value>The from time.</value>
        [SboColumnDefinition("FromTime", CanBeNull = true)]
        public int? FromTime
        {
            get { return m_fromTime; }
            set { m_fromTime = value; }
        }

        private int? m_toTime;
        /// <summary>
        /// Gets or sets the to time.
        /// </summary>
        /// <value>The to time.</value>
        [SboColumnDefinition("ToTime", CanBeNull = true)]
        public int? ToTime
        {
            get { return m_toTime; }
            set { m_toTime = value; }
        }

        private DateTime? m_fromDate;
        /// <summary>
        /// Gets or sets the from date.
        /// </summary>
        /// <value>The from date.</value>
        [SboColumnDefinition("FromDate", CanBeNull = true)]
        public DateTime? FromDate
        {
            get { return m_fromDate; }
            set { m_fromDate = value; }
        }

        private DateTime? m_toDate;
        /// <summary>
        /// Gets or sets the to date.
        /// </summary>
        /// <value>The to date.</value>
        [SboColumnDefinition("ToDate", CanBeNull = true)]
        public DateTime? ToDate
        {
            get { return m_toDate; }
            set { m_toDate = value; }
        }
    }
}
