/*
 * Sets up a company database and its extra database from one console run by registering extension
 * definitions, one extension parameter, user fields, a user-defined table and object, and finally
 * a view and a table script. Main runs two transaction scopes in sequence. The first opens an
 * SboConnection and passes it to every registration helper. The second opens a separate SQL
 * connection for the script helpers, which read their SQL from resources embedded in another
 * assembly. The extension and parameter helpers look a record up by its code and either add it
 * when it is missing or overwrite it otherwise, disposing the business object afterwards.
 */
using Fensanix.Foundation;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.Reflection;
using Fensanix.Foundation.Resources;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects;
using Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Transactions;

namespace AddUpdateData
{
    class Program
    {
        /// <summary>
        /// One string serves both connections opened in Main, so the SboConnection of the first
        /// scope and the TordeniaDbConnectionSql of the second parse the same settings, including
        /// the company and extra database names.
        /// </summary>
        static string CONNECTION_STRING = "Server=localhost;CompanyDB=SBODemo_US_320;ExtraDb=TORDENIA_SBODemo_US_320;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;Pooling=True;MinPoolSize=2;MaxPoolSize=10;ServerType=MSSQL2008;DBCultureInfo=en-US;LicenseServer=localhost:30000";

        /// <summary>
        /// args is not read; every extension, field and script is fixed in code, so changing what
        /// gets registered means editing this method.
        /// </summary>
        static void Main(string[] args)
        {
            // Start transaction scope - this type of transactions is not supported by SBO and DB object, which are 
            // created by system and all changes are immediately stored no matter what is result of transaction scope
            using (TransactionScope scope1 = TordeniaDbConnection.GetNewTransactionScope())
            {
                // Open connection to Extra (TORDENIA) database - necessary for obtaining values from 
                // workflows and for adding/updating defaults values
                using (SboConnection extraConn = new SboConnection(CONNECTION_STRING))
                {
                    // The connection must be open before any provider below is built over it;
                    // every helper call in this block reuses this one connection.
                    extraConn.Open();
                    Console.WriteLine("Connection is open to database");

                    // Each call reads and writes only the extension record with its own code, so
                    // the calls do not depend on each other; the type argument is stored on the
                    // record as a type-and-assembly name string built by the helper.
                    AddUpdateExtension("DRL_IPDL",
                        "SBO purchase delivery im-/exporter for OblaRo",
                        typeof(SboPurchaseDeliveryInterface),
                        "ISBOPDLN", extraConn);
                    AddUpdateExtension("DRL_ISDR",
                        "TORDENIA stock im-/exporter for OblaRo",
                        typeof(TordeniaStockInterface),
                        "IPSTOCK", extraConn);
                    AddUpdateExtension("DRL_ISQS",
                        "TORDENIA stock QS change importer for OblaRo",
                        typeof(TordeniaStockQSChangeInterface),
                        "IPSTKQSC", extraConn);
                    AddUpdateExtension("DRL_ISOR",
                        "SBO sales order im-/exporter for OblaRo - ITordeniaSalesOrderInterface",
                        typeof(SboSalesOrderInterface),
                        "ISBOSRDR", extraConn);
                    AddUpdateExtension("DRL_IRDR",
                        "SBO sales delivery im-/exporter for OblaRo",
                        typeof(SboSalesDeliveryInterface),
                        "ISBOSDLN", extraConn);
                    AddUpdateExtension("DRL_ISD2",
                        "SBO sales delivery im-/exporter for OblaRo - GLS",
                        typeof(SboSalesDelivery2Interface),
                        "ISBOSDL2", extraConn);

                    // Placed after the DRL_ISD2 call, whose code it passes as extensionCode; both
                    // the parameter code and the general parameter code are SD2-EP, and the folder
                    // path is stored as the parameter's default value.
                    AddUpdateExtensionParameter("SD2-EP","Custom export path", "DRL_ISD2", "CONVSTR", @"C:\Fensanix\Interface\Out", "SD2-EP", extraConn);

                    AddUpdateExtension("DRL_ISRT",
                        "SBO sales return im-/exporter for OblaRo - ROC_RETURN",
                        typeof(SboSalesReturnInterface),
                        "ISBOSR", extraConn);
                    AddUpdateExtension("DRL_ISR2",
                        "SBO sales return im-/exporter for OblaRo - DSP_RETURN",
                        typeof(SboSalesReturn2Interface),
                        "ISBOSR2", extraConn);
                    AddUpdateExtension("DRL_IPOR",
                        "SBO purchase order im-/exporter for OblaRo",
                        typeof(SboPurchaseOrderInterface),
                        "ISBOPURO", extraConn);
                    AddUpdateExtension("DRL_IPDI",
                        "SBO goods issue im-/exporter for OblaRo",
                        typeof(SboGoodsIssueInterface),
                        "ISBOGI", extraConn);
                    AddUpdateExtension("DRL_IPDR",
                        "SBO goods receipt im-/exporter for OblaRo",
                        typeof(SboGoodsReceiptInterface),
                        "ISBOGR", extraConn);
                    AddUpdateExtension("DRL_ISIN",
                        "SBO sales invoice im-/exporter for OblaRo",
                        typeof(SboSalesInvoiceInterface),
                        "ISBOSINV", extraConn);
                    AddUpdateExtension("DRL_ISCN",
                        "SBO sales credit note im-/exporter for OblaRo",
                        typeof(SboSalesCreditNoteInterface),
                        "ISBOSCN", extraConn);
                    AddUpdateExtension("DRL_IIPY",
                           "SBO Incoming Payment im-/exporter for OblaRo",
                        typeof(SboIncomingPaymentInterface),
                        "ISBOIPAY", extraConn);
                    AddUpdateExtension("DRL_IBP",
                        "SBO Business Partner im-/exporter for OblaRo",
                        typeof(SboBusinessPartnerInterface),
                        "ISBOBP", extraConn);
                    AddUpdateExtension("DRL_ISN",
                        "Tordenia Serial numbers im-/exporter for OblaRo",
                        typeof(TordeniaSerialNumberInterface),
                        "IPMXSN", extraConn);
                    AddUpdateExtension("DRL_WHST",
                        "Sbo whs transfer im-/exporter for OblaRo",
                        typeof(SboWarehouseTransferInterface),
                        "ISBOWT", extraConn);

                    // One provider over the open connection handles every user field below; each
                    // call names the target table first and then a column definition describing
                    // name, description, type and, for alpha fields, length.
                    var userfieldProvider = new SboUserFieldMDProvider(extraConn);
                    userfieldProvider.AddUpdateUserfield("OITM", new SboColumnDefinitionAttribute("TORDENIA_DR_NAT_CODE", "National Code", SboFieldType.db_Alpha, 50));
                    // Flag fields are one-character alpha columns paired with SboBooleanConvertor
                    // and a default of Y or N; the same local is reassigned to a new instance
                    // after each call, so every AddUpdateUserfield call receives its own
                    // definition.
                    var _userfield = new SboColumnDefinitionAttribute("TORDENIA_DR_FBSE", "Force Batch Selection?", SboFieldType.db_Alpha, 1);
                    _userfield.SboBOColumnConverterType = typeof(SboBooleanConvertor);
                    _userfield.DefaultValue = "Y";
                    userfieldProvider.AddUpdateUserfield("OCRD", _userfield);

                    _userfield = new SboColumnDefinitionAttribute("TORDENIA_DR_MNGD_BP", "Managed BP data", SboFieldType.db_Alpha, 1);
                    _userfield.SboBOColumnConverterType = typeof(SboBooleanConvertor);
                    _userfield.DefaultValue = "Y";
                    userfieldProvider.AddUpdateUserfield("OCRD", _userfield);

                    _userfield = new SboColumnDefinitionAttribute("U_TORDENIA_DR_SND_SOC", "Send SalesOrderConfirmation", SboFieldType.db_Alpha, 1);
                    _userfield.SboBOColumnConverterType = typeof(SboBooleanConvertor);
                    _userfield.DefaultValue = "Y";
                    userfieldProvider.AddUpdateUserfield("OCRD", _userfield);
                    _userfield = new SboColumnDefinitionAttribute("U_TORDENIA_MOV_ALLOWALL", "Allow batch allocation", SboFieldType.db_Alpha, 1);
                    _userfield.SboBOColumnConverterType = typeof(SboBooleanConvertor);
                    _userfield.DefaultValue = "N";
                    // Of the flag fields, only this one is marked mandatory, and it defaults to N
                    // where the others default to Y.
                    _userfield.IsMandatory = true;
                    userfieldProvider.AddUpdateUserfield("OCRD", _userfield);
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_SAL_ORDR", "Sales order number", SboFieldType.db_Alpha, 20));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_IMSC", "Opdrachtgever code", SboFieldType.db_Alpha, 15));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_IMSN", "Opdrachtgever naam", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_OPEN_HOURS", "Opening hours", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_INV_REMARKS", "Invoice remarks", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("TORDENIA_DR_INV_PAYTERM", "Invoice payment terms", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_DR_NAM2", "Naam 2", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_DR_ADR2", "Adres 2", SboFieldType.db_Alpha, 254));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_DR_EREM", "Extra tekst regel", SboFieldType.db_Alpha, 254));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_CUSTOMER_PO", "CUSTOMER PO", SboFieldType.db_Alpha, 45));
                    userfieldProvider.AddUpdateUserfield("POR1", new SboColumnDefinitionAttribute("U_TORDENIA_DR_SENU", "Serienummer", SboFieldType.db_Alpha, 32));

                    // Built as a separate local only because the converter and default have to be
                    // set before the definition is passed to the provider.
                    var ordrFlag = new SboColumnDefinitionAttribute("TORDENIA_DR_INV_REQUIR", "Invoice required", SboFieldType.db_Alpha, 1);
                    ordrFlag.SboBOColumnConverterType = typeof(SboBooleanConvertor);
                    ordrFlag.DefaultValue = "Y";
                    userfieldProvider.AddUpdateUserfield("ORDR", ordrFlag);

                    // Numeric and memo definitions pass no length argument, unlike the alpha
                    // definitions.
                    userfieldProvider.AddUpdateUserfield("RDR1", new SboColumnDefinitionAttribute("TORDENIA_DR_SAL_LINENUM", "Sales order line number", SboFieldType.db_Numeric));
                    userfieldProvider.AddUpdateUserfield("RDR1", new SboColumnDefinitionAttribute("TORDENIA_DR_BAT_LINENUM", "Batch line number", SboFieldType.db_Numeric));
                    userfieldProvider.AddUpdateUserfield("RDR1", new SboColumnDefinitionAttribute("TORDENIA_DR_COMMENTS", "Comments line", SboFieldType.db_Memo));

                    userfieldProvider.AddUpdateUserfield("ODLN", new SboColumnDefinitionAttribute("TORDENIA_DR_IMSC", "Opdrachtgever code", SboFieldType.db_Alpha, 15));
                    userfieldProvider.AddUpdateUserfield("ODLN", new SboColumnDefinitionAttribute("TORDENIA_DR_IMSN", "Opdrachtgever naam", SboFieldType.db_Alpha, 100));
                    userfieldProvider.AddUpdateUserfield("ODLN", new SboColumnDefinitionAttribute("TORDENIA_DR_COLLI", "Number of colli", SboFieldType.db_Numeric));
                    userfieldProvider.AddUpdateUserfield("ODLN", new SboColumnDefinitionAttribute("TORDENIA_DR_LOGCAR", "Logistic carrier code", SboFieldType.db_Alpha, 20));
                    // The table code in the call decides where the field goes, not its position in
                    // this list; this one targets ORDR although it sits among the ODLN fields.
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_DR_SELE", "Service level", SboFieldType.db_Alpha, 2));
                    userfieldProvider.AddUpdateUserfield("OBTN", new SboColumnDefinitionAttribute("TORDENIA_STATUS", "TORDENIA Status", SboFieldType.db_Alpha, 80));

                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT01", "TextField1", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT02", "TextField2", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT03", "TextField3", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT04", "TextField4", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT05", "TextField5", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT06", "TextField6", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT07", "TextField7", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT08", "TextField8", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT09", "TextField9", SboFieldType.db_Alpha, 50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TXT10", "TextField10", SboFieldType.db_Alpha, 50));

                    userfieldProvider.AddUpdateUserfield("OCRD", new SboColumnDefinitionAttribute("U_TORDENIA_DR_LISC", "Opdrachtgever code", SboFieldType.db_Alpha,50));
                    userfieldProvider.AddUpdateUserfield("ORDR", new SboColumnDefinitionAttribute("U_TORDENIA_MOV_TRAC", "Traceer nummer Bravetor", SboFieldType.db_Alpha, 13));

                    //Bravetor script added updating tordenia user tables in fensanix db
                    var tordeniaDbProvider = new TordeniaDbVersionUpdaterProvider(extraConn);
                    // Both calls take the same type, so the table and the object are described by
                    // one class definition; the table call runs first.
                    tordeniaDbProvider.AddUpdateUserDefinedTable(typeof(TordeniaTrackingNumberMOV));
                    tordeniaDbProvider.AddUpdateUserDefinedObject(typeof(TordeniaTrackingNumberMOV));
                }
               
                // Reached only when every registration above returned without throwing; an
                // exception skips Complete and the scope is disposed uncommitted.
                scope1.Complete();
            }


            // Start transaction scope - this type of transactions is not supported by SBO and DB object, which are 
            // created by system and all changes should be stored no matter what is result of transaction scope.
            using (TransactionScope scope1 = TordeniaDbConnection.GetNewTransactionScope())
            {
                // Open connection to Extra (TORDENIA) sql database
                using (TordeniaDbConnectionSql extraConn = new TordeniaDbConnectionSql(CONNECTION_STRING))
                {
                    // Opened with the same connection string as the first scope, whose connection
                    // is already disposed at this point; both script helpers receive this
                    // connection.
                    extraConn.Open();
                    Console.WriteLine("Add views/extend tables");
                    // The view script runs before the table script; each file name is appended to
                    // a resource prefix inside the helper.
                    RunViewSqlScript("TORDENIA_MOV_BATCH_ALLOCATION.sql", extraConn);
                    RunTableSqlScript("TORDENIA_INLD.sql", extraConn);
                }
                // As in the first scope, Complete is skipped if either script helper throws, and
                // the message below is then not printed.
                scope1.Complete();
                Console.WriteLine("Done ...");
            }
        }

        /// <summary>
        /// Declared after Main but initialized with the other static state before first use; inside
        /// the type initializer GetCurrentMethod returns that initializer, so DeclaringType yields
        /// Program as the logger's type.
        /// </summary>
        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reads one SQL script from embedded resources and runs it over the given connection. For
        /// "TORDENIA_MOV_BATCH_ALLOCATION.sql" the resource name becomes
        /// "Fensanix.Sbo.Garratec.OblaRo.Scripts.Views.TORDENIA_MOV_BATCH_ALLOCATION.sql"; the file
        /// name must match the embedded name exactly.
        /// </summary>
        private static void RunViewSqlScript(string viewScript, TordeniaDbConnection conn)
        {
            // Resources are looked up in the assembly that contains SboCommands, not in this
            // program's assembly, so the scripts ship with that library.
            Assembly dllSource = Assembly.GetAssembly(typeof(Fensanix.Sbo.Garratec.OblaRo.SboCommands));
            string viewSqlScript = ResourceHelper.ReadResourceContentAsString(dllSource,
                "Fensanix.Sbo.Garratec.OblaRo.Scripts.Views." + viewScript);
            // The log is passed along so the script runner can write to the same logger this class
            // uses.
            SboRecordsetHelper.RunSqlScript(s_log, viewSqlScript, conn);
        }

        /// <summary>
        /// Same steps as RunViewSqlScript except for the resource prefix: "TORDENIA_INLD.sql"
        /// resolves to "Fensanix.Sbo.Garratec.OblaRo.Scripts.Tables.TORDENIA_INLD.sql".
        /// </summary>
        private static void RunTableSqlScript(string tableScript, TordeniaDbConnection conn)
        {
            Assembly dllSource = Assembly.GetAssembly(typeof(Fensanix.Sbo.Garratec.OblaRo.SboCommands));
            string tableSqlScript = ResourceHelper.ReadResourceContentAsString(dllSource,
                "Fensanix.Sbo.Garratec.OblaRo.Scripts.Tables." + tableScript);
            SboRecordsetHelper.RunSqlScript(s_log, tableSqlScript, conn);
        }

        /// <summary>
        /// Finds a workflow by name and, when it is a script workflow or does not exist yet, sets
        /// its execution type and replaces its source with the file's contents before compiling. A
        /// workflow with that name but another object type is left untouched, and nothing is
        /// written.
        /// </summary>
        private static void AddUpdateWorkflowScript(string executionType, string name, string sourceFilePath, TordeniaDbConnectionSql sqlConn)
        {
            Console.WriteLine("Path: " + sourceFilePath);
            // Two providers share the SQL connection: the workflow provider resolves the name and
            // type, and the script provider loads, adds and updates the script record.
            TordeniaWorkflowProvider workflowProvider = new TordeniaWorkflowProvider(sqlConn);
            var wf = workflowProvider.GetWorkflowByName(name);

            TordeniaWorkflowScriptProvider workflowScriptProvider = new TordeniaWorkflowScriptProvider(sqlConn);
            Fensanix.Sbo.Garratec.Data.BusinessObjects.TordeniaWorkflowScript curWfScript = null;

            // Three cases: no workflow creates and adds a new script with only its name set; a
            // workflow of type TORDENIA_WFSC loads the script by its InternalKey; any other type
            // leaves curWfScript null.
            if (wf == null)
            {
                // A new script is added before its execution type and source are set, so that the
                // update call below works on a stored record in both the new and the existing
                // case.
                curWfScript = workflowScriptProvider.GetNewBO();
                curWfScript.Name = name;
                workflowScriptProvider.AddBO(curWfScript);
            }
            else if (wf.ObjType == "TORDENIA_WFSC")
                curWfScript = workflowScriptProvider.GetBO(wf.InternalKey);

            // Null here means the name belongs to a workflow of another type; skipping the block
            // keeps that workflow unchanged.
            if (curWfScript != null)
            {
                curWfScript.ExecutionType = executionType;
                // The source comes from sourceFilePath at call time, so the file has to exist on
                // this machine when the method runs.
                workflowScriptProvider.UpdateSourceFromFileAndCompile(curWfScript, sourceFilePath, sqlConn);
            }

        }
        /// <summary>
        /// Adds or updates one extension parameter keyed by code. Only a new record gets its Code
        /// assigned; name, extension code, converter code, default value and general parameter code
        /// are overwritten in both cases, so running it again with new arguments replaces the
        /// stored values.
        /// </summary>
        public static void AddUpdateExtensionParameter(string code, string name, string extensionCode, string convertorCode, string defaultValue,string generalParameterCode, SboConnection conn)
        {
            TordeniaExtensionParameterProvider provider = new TordeniaExtensionParameterProvider(conn);
            TordeniaExtensionParameter bo = null;

            try
            {
                bool isAdd = false;
                // A null result means no parameter with this code exists yet, which selects the
                // add path.
                bo = provider.GetBO(code);

                if (bo == null)
                {
                    isAdd = true;
                    bo = provider.GetNewBO();
                    // Code is written only on a new record; an existing record keeps the code it
                    // was found by.
                    bo.Code = code;
                }
                bo.Name = name;
                bo.ExtensionCode = extensionCode;
                bo.ConvertorCode = convertorCode;
                bo.DefaultValue = defaultValue;
                bo.GeneralParameterCode = generalParameterCode;

                // isAdd, not a second lookup, decides between add and update, so the record read
                // above is the one written back.
                if (isAdd)
                {
                    provider.AddBO(bo);
                }
                else
                {
                    provider.UpdateBO(bo, false, false);
                }
            }
            finally
            {
                // Runs even when the lookup, add or update throws; bo is still null if GetBO
                // itself failed, so the check avoids disposing nothing.
                if (bo != null)
                {
                    bo.Dispose();
                }
            }
        }
        /// <summary>
        /// Adds new extension definition to Fensanix or updates existing one with same code - all properties except code are updated
        /// </summary>
        /// <param name="code">Extension code - needs to be unique - when exists, then it's updated</param>
        /// <param name="name">Extension name</param>
        /// <param name="type">Extension type - class that implements certain type extension interface</param>
        /// <param name="extensionTypeCode">Extension type code</param>
        /// <param name="conn">Open database connection</param>
        private static void AddUpdateExtension(string code, string name, Type type, string extensionTypeCode, SboConnection conn)
        {
            // Same add-or-update pattern as AddUpdateExtensionParameter, applied to extension
            // records.
            TordeniaExtensionProvider provider = new TordeniaExtensionProvider(conn);
            TordeniaExtension bo = null;

            try
            {
                bool isAdd = false;
                // Found by code; a null result starts the add path and a new business object is
                // created with only its code set.
                bo = provider.GetBO(code);

                if (bo == null)
                {
                    isAdd = true;
                    bo = provider.GetNewBO();
                    bo.Code = code;
                }
                bo.Name = name;
                bo.ExtensionTypeCode = extensionTypeCode;
                // The Type property holds a string rather than the Type itself, built from both
                // the type and its assembly so the class can be located by name later.
                bo.Type = ReflectionHelper.GetTypeAndAssemblyName(type);

                // The flag from the lookup chooses the call; an existing record goes through
                // UpdateBO with every property except Code replaced by the arguments above.
                if (isAdd)
                {
                    provider.AddBO(bo);
                }
                else
                {
                    provider.UpdateBO(bo, false, false);
                }
            }
            finally
            {
                // The business object is disposed on both paths and on failure; the provider
                // itself is left for the garbage collector.
                if (bo != null)
                {
                    bo.Dispose();
                }
            }
        }
    }
}
