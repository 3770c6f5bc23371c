using System;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Bravetor definitions of the cycle count task table
    /// </summary>
    [SboCertificationDocGenColumnDescr(typeof(TordeniaDocument2Table.Columns))]
    public class TordeniaCycleCountTaskBravetorTable
    {
        /// <summary>
        /// The name of the table
        /// </summary>
        public const string NAME = "TORDENIA_CCTH_MOV";

        /// <summary>
        /// The description of the table
        /// </summary>
        public const string DESCR = "Cycle count tasks";

        /// <summary>
        /// The name of the archive table
        /// </summary>
        public const string ARCHIVE_NAME = "TORDENIA_AR_CCTH_MOV";

        /// <summary>
        /// Xml string describing elements of the table, that were not already included in Foundation.
        /// Used for type creation and updating.
        /// </summary>
        public const string TableDefXml = @"<TableDefXml name=""TORDENIA_CCTH_MOV"" objectName=""TordeniaCycleCountTaskBravetor"" descr=""Cycle count tasks"" archivable=""true""><inherits>TordeniaDocument2</inherits><columnDef name=""DocStatus"" type=""CHAR"" length=""1"" default=""O"" propertyName=""DocStatus"" descr=""The document status. O - Open, C - Closed"" /><columnDef name=""ObjType"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""ObjType"" descr=""The type of this document. For Fensanix documents this is the table name where the header is stored. For SAP documents this is the object type (BoObjectTypes)"" /><columnDef name=""DocNum"" type=""NVARCHAR"" length=""54"" nullable=""true"" propertyName=""DocNum"" descr=""The route number."" /><columnDef name=""FromLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""FromLocation"" descr=""The From location"" /><columnDef name=""ToLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""ToLocation"" descr=""The To location"" /><columnDef name=""FromFloorLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""FromFloorLocation"" descr=""The From floor location"" /><columnDef name=""ToFloorLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""ToFloorLocation"" descr=""The To floor location"" /><columnDef name=""AllFloorLocations"" type=""CHAR"" length=""1"" default=""N"" propertyName=""AllFloorLocations"" descr=""All floor locations"" /><columnDef name=""FromBulckLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""FromBulckLocation"" descr=""The From bulck location"" /><columnDef name=""ToBulckLocation"" type=""NVARCHAR"" length=""20"" nullable=""true"" propertyName=""ToBulckLocation"" descr=""The To bulck location"" /><columnDef name=""AllBulckLocations"" type=""CHAR"" length=""1"" default=""N"" propertyName=""AllBulckLocations"" descr=""All bulck locations"" /><columnDef name=""PrincipalID"" type=""NVARCHAR"" length=""15"" nullable=""true"" propertyName=""PrincipalID"" descr=""The principal ID"" /><columnDef name=""TodaysPickedStock"" type=""CHAR"" length=""1"" default=""N"" propertyName=""TodaysPickedStock"" descr=""The todays picked stock"" /><columnDef name=""Remarks"" type=""NVARCHAR"" length=""254"" nullable=""true"" propertyName=""Remarks"" descr=""The remarks"" /><columnDef name=""ShowOnlyDifferences"" type=""CHAR"" length=""1"" default=""N"" propertyName=""ShowOnlyDifferences"" descr=""Show only differences"" /><columnDef name=""TaskVersion"" type=""INTEGER"" nullable=""true"" propertyName=""TaskVersion"" descr=""The Version"" /><columnDef name=""FromTime"" type=""INTEGER"" nullable=""true"" propertyName=""FromTime"" descr=""The From time"" /><columnDef name=""ToTime"" type=""INTEGER"" nullable=""true"" propertyName=""ToTime"" descr=""The To time"" /><columnDef name=""FromDate"" type=""TIMESTAMP"" nullable=""true"" propertyName=""FromDate"" descr=""The from date"" /><columnDef name=""ToDate"" type=""TIMESTAMP"" nullable=""true"" propertyName=""ToDate"" descr=""The to date"" /></TableDefXml>";


        /// <summary>
        /// A member to indicate an entity specific to the superior table
        /// </summary>
        public static Type InheritedType = typeof(TordeniaDocument2Table);

        /// <summary>
        /// The columns.
        /// </summary>
        public class Columns : TordeniaDocument2Table.Columns
        {
            /// <summary>
            /// The doc status
            /// </summary>
            public class DocStatus
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "DocStatus";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The document status. O - Open, C - Closed";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "O";
            }

            /// <summary>
            /// The type of the document (handled internally) 
            /// </summary>
            public class ObjType
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ObjType";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The type of this document. For Fensanix documents this is the table name where the header is stored. For SAP documents this is the object type (BoObjectTypes)";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            ///  The document number
            /// </summary>
            public class DocNum
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "DocNum";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The route number.";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 54;
            }

            /// <summary>
            /// From location
            /// </summary>
            public class FromLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "FromLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The From location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }
            
            /// <summary>
            /// To location
            /// </summary>
            public class ToLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ToLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The To location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }
            
            /// <summary>
            /// From floor location
            /// </summary>
            public class FromFloorLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "FromFloorLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The From floor location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// To floor location
            /// </summary>
            public class ToFloorLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ToFloorLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The To floor location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }
            
            /// <summary>
            /// All floor locations
            /// </summary>
            public class AllFloorLocations
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "AllFloorLocations";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "All floor locations";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "N";
            }

            /// <summary>
            /// From bulck location
            /// </summary>
            public class FromBulckLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "FromBulckLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The From bulck location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// To bulck location
            /// </summary>
            public class ToBulckLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ToBulckLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The To bulck location";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 20;
            }
            
            /// <summary>
            /// All bulck locations
            /// </summary>
            public class AllBulckLocations
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "AllBulckLocations";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "All bulck locations";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "N";
            }

            /// <summary>
            /// Principal ID
            /// </summary>
            public class PrincipalID
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "PrincipalID";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The principal ID";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 15;
            }

            /// <summary>
            /// The todays picked stock
            /// </summary>
            public class TodaysPickedStock
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "TodaysPickedStock";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The todays picked stock";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "N";
            }
            
            /// <summary>
            /// The remarks
            /// </summary>
            public class Remarks
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "Remarks";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The remarks";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 254;
            }

            /// <summary>
            /// Show only differences
            /// </summary>
            public class ShowOnlyDifferences
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ShowOnlyDifferences";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Show only differences";

                /// <summary>
                /// The lenght of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "N";
            }

            /// <summary>
            /// The version
            /// </summary>
            public class TaskVersion
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "TaskVersion";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The Version";
            }

            /// <summary>
            /// The from time
            /// </summary>
            public class FromTime
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "FromTime";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The From time";
            }

            /// <summary>
            /// The to time
            /// </summary>
            public class ToTime
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ToTime";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The To time";
            }

            /// <summary>
            /// The from date
            /// </summary>
            public class FromDate
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "FromDate";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The from date";
            }

            /// <summary>
            /// The to date
            /// </summary>
            public class ToDate
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ToDate";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The to date";

            }
        }
    }
}
