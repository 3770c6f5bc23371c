/*
 * Configures a company database for the add-on in two phases, each committed on its own. The first
 * phase opens an SboConnection and uses upsert helpers that look a record up by code and then add
 * or update it. Through them it registers three extensions, adds user fields on standard tables and
 * creates export path settings. After that transaction completes, a second phase opens a SQL
 * connection on the same connection string. It creates or updates two table definitions and runs
 * embedded view and table scripts in a fixed order.
 */
using Fensanix.Foundation.Data.DbClient.DbTool;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Convertors;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing;
using Fensanix.Foundation.Resources;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.Reflection;
using Fensanix.Foundation.Data.Sbo.Utilities;
using System;
using System.IO;
using System.Reflection;
using System.Transactions;

namespace AddUpdateData
{
    class Program
    {
        /// <summary>
        /// Logger keyed to the Program type; every script run receives it, and Main uses it to
        /// record the exception that ends a run.
        /// </summary>
        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Both phases build their connections from this one string, so it alone decides which
        /// company and extra database every change goes to.
        /// </summary>
        private static string CONNECTION_STRING = "Server=localhost;CompanyDB=SBODemo_US_56;ExtraDb=TORDENIA_SBODemo_US_56;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;Pooling=True;MinPoolSize=2;MaxPoolSize=10;ServerType=MSSQL2008;DBCultureInfo=en-US;LicenseServer=localhost:30000";
        
        static void Main(string[] args)
        {
            try
            {
                // Only messages at WARN level or above reach the console through the logger, so
                // progress lines are written straight to the console instead.
                LogProvider.SetConsoleAppender("WARN");
                Execute();
            }
            catch (Exception err)
            {
                // An exception from either phase ends the run here and is logged with an empty
                // message; the phase in progress never reaches its Complete call, so its scope is
                // disposed without committing.
                s_log.Error("", err);
            }
            if (System.Diagnostics.Debugger.IsAttached)
            {
                Console.WriteLine("Press <Enter>");
                Console.ReadLine();
            }
        }

        private static void Execute()
        {
            // First phase, platform metadata: Complete is reached only if every step below
            // succeeds, and disposing an uncompleted scope rolls its work back.
            using (TransactionScope tr = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (SboConnection conn = new SboConnection(CONNECTION_STRING))
                {
                    conn.Open();
                    Console.WriteLine("Connection is open to database");

                    SboUserFieldMDProvider sboUserFieldProvider = new SboUserFieldMDProvider(conn);

                    // AddUpdateExtension looks the code up first, so running the tool again
                    // updates the DRL_IMD record instead of adding a duplicate.
                    AddUpdateExtension(
                        "DRL_IMD",
                        "SBO Item master data im-/exporter for OblaRo",
                        typeof(SboItemMaserDataInterface),
                        "ISBOIMD",
                        conn
                    );

                    AddUpdateExtension(
                        "DRL_ISCN",
                        "SBO sales credit note im-/exporter for OblaRo",
                        typeof(SboSalesCreditNoteInterface),
                        "ISBOSCN",
                        conn
                    );

                    AddUpdateExtension(
                        "DRL_IPDR",
                        "SBO goods receipt im-/exporter for OblaRo",
                        typeof(SboGoodsReceiptInterface),
                        "ISBOGR",
                        conn
                    );

                    // OBTN, ORDR, RDR1, OCRD and OITM are the platform's batch number, sales order
                    // header, sales order line, business partner and item master tables.
                    sboUserFieldProvider.AddUpdateUserfield(
                        "OBTN",
                        new SboColumnDefinitionAttribute(
                            "TORDENIA_MOV_TRANS_REF",
                            "Transaction reference",
                            SboFieldType.db_Alpha,
                            20,
                            SboFieldSubType.st_NotApplicable
                        )
                    );

                    // Single-character field with default N and SboBooleanConvertor set as its
                    // column converter.
                    sboUserFieldProvider.AddUpdateUserfield(
                        "ORDR", 
                        new SboColumnDefinitionAttribute(
                            "U_TORDENIA_MOV_FBAS",
                            "From Basware",
                            SboFieldType.db_Alpha, 
                            1,
                            SboFieldSubType.st_NotApplicable
                         )
                         {
                             SboBOColumnConverterType = typeof(SboBooleanConvertor),
                             DefaultValue = "N"
                         }
                    );

                    sboUserFieldProvider.AddUpdateUserfield(
                       "RDR1",
                       new SboColumnDefinitionAttribute(
                           "U_TORDENIA_MOV_BSKU",
                           "Basware SKU",
                           SboFieldType.db_Alpha,
                           50,
                           SboFieldSubType.st_NotApplicable
                        )
                   );

                    // blockUpdate is true for all three paths, so these defaults are written only
                    // when the code is new, and a path already stored is kept on reruns.
                    AddUpdateTordeniaConfig(TordeniaConfigCodesMOV.INTERFACE_MONITOR_CUST_OUT_PATH, "Custom export path", "CONVSTR", true, @"C:\Fensanix\Interface\In", true, conn);
                    AddUpdateTordeniaConfig(TordeniaConfigCodesMOV.INTERFACE_MONITOR_OUT_CUST_ARCHIVE_PATH, "Custom export archive path", "CONVSTR", true, @"C:\Fensanix\Interface\In\Archive", true, conn);
                    AddUpdateTordeniaConfig(TordeniaConfigCodesMOV.INTERFACE_MONITOR_OUT_CUST_ERROR_PATH, "Custom export error path", "CONVSTR", true, @"C:\Fensanix\Interface\In\Error", true, conn);

                    #region File sending settings
                    // Mandatory field limited to two valid values, defaulting to AFTER_DELIVERY;
                    // size 20 fits the longer value, AFTER_DELIVERY, at 14 characters.
                    SboColumnDefinitionAttribute sendDspAttribute = new SboColumnDefinitionAttribute("U_TORDENIA_MOV_SDSP", "Send DSP file", SboFieldType.db_Alpha, 20, SboFieldSubType.st_NotApplicable);
                    sendDspAttribute.DefaultValue = TordeniaMovSendDSPCodes.AFTER_DELIVERY_CREATED;
                    sendDspAttribute.IsMandatory = true;
                    sendDspAttribute.ValidColumnValues = new SboValidValue[2];
                    sendDspAttribute.ValidColumnValues[0].Value = TordeniaMovSendDSPCodes.AFTER_DELIVERY_CREATED;
                    sendDspAttribute.ValidColumnValues[0].Description = "Na levering";
                    sendDspAttribute.ValidColumnValues[1].Value = TordeniaMovSendDSPCodes.AFTER_PACKING;
                    sendDspAttribute.ValidColumnValues[1].Description = "Na verpakking";
                    sboUserFieldProvider.AddUpdateUserfield("OCRD", sendDspAttribute);

                    // Optional flag restricted to Y or N with default N; size 1 holds exactly one
                    // of those values.
                    SboColumnDefinitionAttribute sendPcfAttribute = new SboColumnDefinitionAttribute("U_TORDENIA_MOV_SPCF", "Send PCF file", SboFieldType.db_Alpha, 1, SboFieldSubType.st_NotApplicable);
                    sendPcfAttribute.DefaultValue = "N";
                    sendPcfAttribute.IsMandatory = false;
                    sendPcfAttribute.ValidColumnValues = new SboValidValue[2];
                    sendPcfAttribute.ValidColumnValues[0].Value = "Y";
                    sendPcfAttribute.ValidColumnValues[0].Description = "Y";
                    sendPcfAttribute.ValidColumnValues[1].Value = "N";
                    sendPcfAttribute.ValidColumnValues[1].Description = "N";
                    sboUserFieldProvider.AddUpdateUserfield("OCRD", sendPcfAttribute);
                    #endregion

                    #region DG
                    // Mandatory on items, with L and S as the only valid values and S as the
                    // default.
                    SboColumnDefinitionAttribute dgLiquidOrSolidAttribute = new SboColumnDefinitionAttribute(TordeniaItemTable.Columns.Dg_LiquidOrSolid.NAME, TordeniaItemTable.Columns.Dg_LiquidOrSolid.DESCR, TordeniaItemTable.Columns.Dg_LiquidOrSolid.TYPE, TordeniaItemTable.Columns.Dg_LiquidOrSolid.SIZE, SboFieldSubType.st_NotApplicable);
                    dgLiquidOrSolidAttribute.DefaultValue = TordeniaItemTable.Columns.Dg_LiquidOrSolid.SOLID;
                    dgLiquidOrSolidAttribute.IsMandatory = true;
                    dgLiquidOrSolidAttribute.ValidColumnValues = new SboValidValue[2];
                    dgLiquidOrSolidAttribute.ValidColumnValues[0].Value = TordeniaItemTable.Columns.Dg_LiquidOrSolid.LIQUID;
                    dgLiquidOrSolidAttribute.ValidColumnValues[0].Description = "Liquid";
                    dgLiquidOrSolidAttribute.ValidColumnValues[1].Value = TordeniaItemTable.Columns.Dg_LiquidOrSolid.SOLID;
                    dgLiquidOrSolidAttribute.ValidColumnValues[1].Description = "Solid";
                    sboUserFieldProvider.AddUpdateUserfield("OITM", dgLiquidOrSolidAttribute);

                    // Both volume fields are float quantities given size 0, with no valid-value
                    // list or default.
                    SboColumnDefinitionAttribute dgVolumeSolidAttribute = new SboColumnDefinitionAttribute(TordeniaItemTable.Columns.Dg_VolumeSolide.NAME, TordeniaItemTable.Columns.Dg_VolumeSolide.DESCR, TordeniaItemTable.Columns.Dg_VolumeSolide.TYPE, TordeniaItemTable.Columns.Dg_VolumeSolide.SIZE, TordeniaItemTable.Columns.Dg_VolumeSolide.SUB_TYPE);
                    sboUserFieldProvider.AddUpdateUserfield("OITM", dgVolumeSolidAttribute);

                    SboColumnDefinitionAttribute dgVolumeLiquidAttribute = new SboColumnDefinitionAttribute(TordeniaItemTable.Columns.Dg_VolumeLiquid.NAME, TordeniaItemTable.Columns.Dg_VolumeLiquid.DESCR, TordeniaItemTable.Columns.Dg_VolumeLiquid.TYPE, TordeniaItemTable.Columns.Dg_VolumeLiquid.SIZE, TordeniaItemTable.Columns.Dg_VolumeLiquid.SUB_TYPE);
                    sboUserFieldProvider.AddUpdateUserfield("OITM", dgVolumeLiquidAttribute);
                    #endregion
                }

                // Commits the metadata phase before the SQL phase starts, so a failure in the
                // second phase leaves the extensions, fields and settings in place.
                tr.Complete();
            }
            using (TransactionScope tr = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (TordeniaDbConnectionSql sqlConn = new TordeniaDbConnectionSql(CONNECTION_STRING, true))
                {
                    sqlConn.Open();

                    Console.WriteLine("Creating tables");
                    // Both cycle count tables are created or updated with all their parts before
                    // any script runs.
                    sqlConn.DbTool.CreateUpdateTableNotInTransaction(typeof(TordeniaCycleCountTaskBravetorTable), TableParts.All);
                    sqlConn.DbTool.CreateUpdateTableNotInTransaction(typeof(TordeniaCycleCountTaskLinesBravetorTable), TableParts.All);
                    
                    Console.WriteLine("Add views/extend tables");

                    // Scripts run in the listed order, the views first and then the two table
                    // scripts, each read from embedded resources at run time.
                    RunViewSqlScript("TORDENIA_MOV_TODAYS_PICKED_STOCK.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_BATCH_ALLOCATION.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_STOCK_MOVE_STATUS_CHANGE.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_STOCK_MOVE_STATUS_CHANGE_ISSUE.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_MOVE_EXPORT_LOCATIONS.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_PRODUCTION_MOVE.sql", sqlConn);
                    RunViewSqlScript("TORDENIA_MOV_DSP_PROD.sql", sqlConn);

                    RunTableSqlScript("TORDENIA_INLD.sql", sqlConn);
                    RunTableSqlScript("TORDENIA_LUID.sql", sqlConn);
                }

                // Done is printed only after Complete, so it appears only when both phases
                // succeeded.
                tr.Complete();
                Console.WriteLine("Done ...");
            }
        }

        /// <summary>
        /// Prefixes the Views namespace, so TORDENIA_MOV_DSP_PROD.sql is read as
        /// Fensanix.Sbo.Garratec.OblaRo.Scripts.Views.TORDENIA_MOV_DSP_PROD.sql from the assembly holding
        /// SboCommands and then run on conn.
        /// </summary>
        private static void RunViewSqlScript(string viewScript, TordeniaDbConnection conn)
        {
            string sqlScript = ResourceHelper.ReadResourceContentAsString(
                Assembly.GetAssembly(typeof(Fensanix.Sbo.Garratec.OblaRo.SboCommands)),
                "Fensanix.Sbo.Garratec.OblaRo.Scripts.Views." + viewScript
            );
            SboRecordsetHelper.RunSqlScript(s_log, sqlScript, conn);
        }

        /// <summary>
        /// Same as RunViewSqlScript but under the Tables namespace, so TORDENIA_LUID.sql is read as
        /// Fensanix.Sbo.Garratec.OblaRo.Scripts.Tables.TORDENIA_LUID.sql.
        /// </summary>
        private static void RunTableSqlScript(string tableScript, TordeniaDbConnection conn)
        {
            string sqlScript = ResourceHelper.ReadResourceContentAsString(
                Assembly.GetAssembly(typeof(Fensanix.Sbo.Garratec.OblaRo.SboCommands)),
                "Fensanix.Sbo.Garratec.OblaRo.Scripts.Tables." + tableScript
            );
            SboRecordsetHelper.RunSqlScript(s_log, sqlScript, conn);
        }

        /// <summary>
        /// Finds a workflow by name, loads or creates the matching script, sets its execution type
        /// and compiles it from the file at sourceFilePath.
        /// </summary>
        private static void AddUpdateWorkflowScript(string executionType, string name, string sourceFilePath, TordeniaDbConnectionSql sqlConn)
        {
            Console.WriteLine("Path: " + sourceFilePath);
            TordeniaWorkflow workflow = new TordeniaWorkflowProvider(sqlConn).GetWorkflowByName(name);

            TordeniaWorkflowScriptProvider scriptProvider = new TordeniaWorkflowScriptProvider(sqlConn);
            TordeniaWorkflowScript script = null;

            // With no workflow of this name yet, a new script is added under that name before its
            // source is loaded.
            if (workflow == null)
            {
                script = scriptProvider.GetNewBO();
                script.Name = name;
                scriptProvider.AddBO(script);
            }
            else if(workflow.ObjType == "TORDENIA_WFSC")
            {
                // An existing workflow is reused only when its object type is TORDENIA_WFSC; a workflow
                // of any other type leaves script null, so nothing is updated.
                script = scriptProvider.GetBO(workflow.InternalKey);
            }

            if (script != null)
            {
                script.ExecutionType = executionType;
                scriptProvider.UpdateSourceFromFileAndCompile(script, sourceFilePath, sqlConn);
            }
        }

        /// <summary>
        /// Upserts an extension parameter keyed by code: a missing record is created with that
        /// code, and in both cases every other field is overwritten from the arguments.
        /// </summary>
        public static void AddUpdateExtensionParameter(string code, string name, string extensionCode, string convertorCode, string defaultValue, string generalParameterCode, SboConnection conn)
        {
            TordeniaExtensionParameterProvider provider = new TordeniaExtensionParameterProvider(conn);
            TordeniaExtensionParameter entity = null;
            try
            {
                bool added = false;

                entity = provider.GetBO(code);

                if (entity == null)
                {
                    added = true;
                    entity = provider.GetNewBO();
                    entity.Code = code;
                }

                entity.Name = name;
                entity.ExtensionCode = extensionCode;
                entity.ConvertorCode = convertorCode;
                entity.DefaultValue = defaultValue;
                entity.GeneralParameterCode = generalParameterCode;

                if (added)
                {
                    provider.AddBO(entity);
                }
                else
                {
                    provider.UpdateBO(entity);
                }
            }
            finally
            {
                // The entity is disposed whether saving succeeded or threw; it is still null only
                // if GetBO or GetNewBO threw.
                if (entity != null)
                {
                    entity.Dispose();
                }
            }
        }

        /// <summary>
        /// Same lookup-then-add-or-update pattern, keyed by extension code, so a rerun updates
        /// name, type code and type in place.
        /// </summary>
        private static void AddUpdateExtension(string code, string name, Type type, string extensionTypeCode, SboConnection conn)
        {
            TordeniaExtensionProvider provider = new TordeniaExtensionProvider(conn);
            TordeniaExtension entity = null;
            try
            {
                bool added = false;

                entity = provider.GetBO(code);

                if (entity == null)
                {
                    added = true;
                    entity = provider.GetNewBO();
                    entity.Code = code;
                }

                entity.Name = name;
                entity.ExtensionTypeCode = extensionTypeCode;
                // Stores the implementing class as a type-and-assembly name string built by
                // ReflectionHelper.
                entity.Type = ReflectionHelper.GetTypeAndAssemblyName(type);
                
                if (added)
                {
                    provider.AddBO(entity);
                }
                else
                {
                    provider.UpdateBO(entity);
                }
            }
            finally
            {
                if (entity != null)
                {
                    entity.Dispose();
                }
            }
        }

        private static void AddUpdateTordeniaConfig(string code, string name, string convertorCode, bool isSystemConfig, string configValue, bool blockUpdate, TordeniaDbConnection conn)
        {
            TordeniaConfigProvider provider = new TordeniaConfigProvider(conn);
            TordeniaConfig entity = null;
            try
            {
                bool added = false;

                entity = provider.GetBO(code);

                if (entity == null)
                {
                    added = true;
                    entity = provider.GetNewBO();
                    entity.Code = code;
                }

                entity.Name = name;
                entity.ConvertorCode = convertorCode;
                entity.IsSystemConfig = isSystemConfig;
                entity.ConfigValue = configValue;
                // The fields above are set in both cases, but with blockUpdate true only a new
                // record is saved, and changes to an existing one are dropped with the entity; for
                // example, an IM_O_CP record already holding another path keeps that path.
                if (added)
                {
                    provider.AddBO(entity);
                }
                else if(!blockUpdate)
                {
                    provider.UpdateBO(entity);
                }
            }
            finally
            {
                if (entity != null)
                {
                    entity.Dispose();
                }
            }
        }
    }
}
