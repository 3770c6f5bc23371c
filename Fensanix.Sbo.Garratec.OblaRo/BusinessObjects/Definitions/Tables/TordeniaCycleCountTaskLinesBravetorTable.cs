using System;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// The defintiion of the lines of the cycle count task Bravetor table.
    /// </summary>
    [SboCertificationDocGenColumnDescr(typeof(TordeniaDocumentLineTable.Columns))]
    public class TordeniaCycleCountTaskLinesBravetorTable
    {
        /// <summary>
        /// The name of the table
        /// </summary>
        public const string NAME = "TORDENIA_CCTL_MOV";

        /// <summary>
        /// The description of the table
        /// </summary>
        public const string DESCR = "The lines of the cycle count task lines";

        /// <summary>
        /// The name of the archive table
        /// </summary>
        public const string ARCHIVE_NAME = "TORDENIA_AR_CCTL_MOV";

        /// <summary>
        /// Xml string describing elements of the table, that were not already included in Foundation.
        /// Used for type creation and updating.
        /// </summary>
        public const string TableDefXml = @"<TableDefXml name=""TORDENIA_CCTL_MOV"" objectName=""TordeniaCycleCountTaskLinesBravetor"" descr=""The lines of the cycle count task lines"" archivable=""true""><primaryKey clustered=""false"" /><inherits>TordeniaDocumentLine</inherits><columnDef name=""LineStatus"" type=""CHAR"" length=""1"" default=""O"" propertyName=""LineStatus"" descr=""Status of the line: O - Open, C - Closed"" /><columnDef name=""Version"" type=""INTEGER"" propertyName=""Version"" descr=""Version of the record, increased on update"" /><columnDef name=""BaseType"" type=""NVARCHAR"" length=""20"" propertyName=""BaseType"" descr=""The base type"" /><columnDef name=""BaseEntry"" type=""INTEGER"" propertyName=""BaseEntry"" descr=""The base entry"" /><columnDef name=""LocationCode"" type=""NVARCHAR"" length=""20"" propertyName=""LocationCode"" descr=""The location code"" /><columnDef name=""ItemCode"" type=""NVARCHAR"" length=""20"" propertyName=""ItemCode"" descr=""The item code"" /><columnDef name=""ItemName"" type=""NVARCHAR"" length=""100"" propertyName=""ItemName"" descr=""The item name"" /><columnDef name=""BatchNumber"" type=""NVARCHAR"" length=""20"" propertyName=""BatchNumber"" descr=""The BatchNumber"" /><columnDef name=""ItemTransactionalInfoKey"" type=""INTEGER"" nullable=""true"" propertyName=""ItemTransactionalInfoKey"" descr=""The ItemTransactionalInfoKey"" /><columnDef name=""ExpiryDate"" type=""TIMESTAMP"" nullable=""true"" propertyName=""ExpiryDate"" descr=""The expiry date"" /><columnDef name=""CountedQuantity"" type=""DECIMAL"" precision=""19"" scale=""6"" propertyName=""CountedQuantity"" descr=""The counted quantity"" /><columnDef name=""QuantityOnLocation"" type=""DECIMAL"" precision=""19"" scale=""6"" propertyName=""QuantityOnLocation"" descr=""The quantity on location"" /><columnDef name=""Difference"" type=""DECIMAL"" precision=""19"" scale=""6"" propertyName=""Difference"" descr=""The difference"" /><columnDef name=""IsCounted"" type=""CHAR"" length=""1"" default=""N"" propertyName=""IsCounted"" descr=""Is counted"" /><columnDef name=""UserSign"" type=""INTEGER"" nullable=""true"" propertyName=""UserSign"" descr=""Key of the user that last updated the record"" /><columnDef name=""UpdateDate"" type=""TIMESTAMP"" nullable=""true"" propertyName=""UpdateDate"" descr=""Date of the last update of the record"" /><foreignKey referencedTable=""TORDENIA_CCTH_MOV"" flags=""Default""><column from=""DocEntry"" to=""DocEntry"" /></foreignKey><index unique=""true""><column name=""DocEntry"" /><column name=""LineNum"" /></index><index><column name=""LineStatus"" /></index></TableDefXml>";

        /// <summary>
        /// A member to indicate an entity specific to the superior table
        /// </summary>
        public static Type InheritedType = typeof(TordeniaDocumentLineTable);

        /// <summary>
        /// The columns.
        /// </summary>
        public class Columns : TordeniaDocumentLineTable.Columns
        {
            /// <summary>
            /// The status of the line
            /// </summary>
            public class LineStatus
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "LineStatus";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Status of the line: O - Open, C - Closed";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 1;

                /// <summary>
                /// The default value for the column
                /// </summary>
                public const string DEFAULT_VALUE = "O";
            }

            /// <summary>
            /// The column that contains the version
            /// </summary>
            public class Version
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "Version";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Version of the record, increased on update";
            }
            /// <summary>
            /// The base entry type
            /// </summary>
            public class BaseType
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "BaseType";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The base type";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// The base entry
            /// </summary>
            public class BaseEntry
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "BaseEntry";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The base entry";
            }

            /// <summary>
            /// The location code
            /// </summary>
            public class LocationCode
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "LocationCode";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The location code";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// The item code
            /// </summary>
            public class ItemCode
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ItemCode";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The item code";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// The item name
            /// </summary>
            public class ItemName
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ItemName";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The item name";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 100;
            }

            /// <summary>
            /// The batch numer
            /// </summary>
            public class BatchNumber
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "BatchNumber";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The BatchNumber";

                /// <summary>
                /// The length of the column 
                /// </summary>
                public const int LENGTH = 20;
            }

            /// <summary>
            /// The item transactional info key
            /// </summary>
            public class ItemTransactionalInfoKey
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ItemTransactionalInfoKey";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The ItemTransactionalInfoKey";
            }

            /// <summary>
            /// The expiray date
            /// </summary>
            public class ExpiryDate
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "ExpiryDate";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The expiry date";
            }
            
            /// <summary>
            /// The counted quantity
            /// </summary>
            public class CountedQuantity
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "CountedQuantity";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The counted quantity";
            }

            /// <summary>
            /// The quantity on location
            /// </summary>
            public class QuantityOnLocation
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "QuantityOnLocation";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The quantity on location";
            }

            /// <summary>
            /// The difference
            /// </summary>
            public class Difference
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "Difference";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "The difference";
            }

            /// <summary>
            /// Is counted
            /// </summary>
            public class IsCounted
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "IsCounted";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Is counted";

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
            ///  The user sign
            /// </summary>
            public class UserSign
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "UserSign";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Key of the user that last updated the record";
            }

            /// <summary>
            /// The update date
            /// </summary>
            public class UpdateDate
            {
                /// <summary>
                /// The name of the column 
                /// </summary>
                public const string NAME = "UpdateDate";

                /// <summary>
                /// The human readable description of the column
                /// </summary>
                public const string DESCR = "Date of the last update of the record";
            }
        }
    }
}
