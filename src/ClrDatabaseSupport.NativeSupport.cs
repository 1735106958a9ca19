/*
 * Connects native document and string pointers to the managed data-source setup model, so that
 * text, XML and JSON connection settings, field-name aliases, cached schemas and LocalDB state can
 * be read and changed. Most document methods take the same path: the record set name finds an
 * owning connection manager, that gives a DatabaseSetupData, and
 * HelperGetRecordSetDataAndConnectionData finds the record set and its connection. A
 * connection-string builder then reads or rewrites that connection's string, and writers push the
 * result back with HelperUpdateDocumentFromDataSourceSetup. Nested MultiRecordSetData trees are
 * flattened or pruned recursively. Calls to the shared DataBuilderDatabaseService singleton set
 * DocumentOwnerId to the document pointer first, and the last LocalDB test result is kept in a
 * static field.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Seagull.BtSystem.Client;
using Seagull.Data.Core;
using Seagull.Data.Core.DataAccess;
using Seagull.Data.DataBuilder;
using Seagull.Data.DataBuilder.SqlServer;
using Seagull.Data.FieldNameCacheService;
using Seagull.Data.JsonDatabaseClient;
using Seagull.Data.RecordSet;
using Seagull.Data.TextFileClient;
using Seagull.Data.XMLFileClient;
using Seagull.Data.XmlSerialization;
using Seagull.Data.XmlSerialization.XmlSerializationUtility;

internal partial class Module1
{
    /// <summary>
    /// Resolves a possibly aliased table and field to real names. The first TableName alias
    /// matching tableName sets realTableName. A FieldName alias whose target parses to the resolved
    /// or original table supplies the column. Example: aliases Cust→Customers and Name→a target
    /// parsing to table Customers, column FullName; ("Cust", "Name") gives Customers and FullName,
    /// true. With only the table alias, the field name passes through unchanged. With no match, it
    /// returns false and leaves the ref outputs as they were.
    /// </summary>
    internal static bool HelperResolveFieldNameAlias(
        List<AliasData> aliases,
        string tableName,
        string fieldName,
        ref string realTableName,
        ref string realFieldName,
        ref string fieldStartQuoteChar,
        ref string fieldEndQuoteChar)
    {
        FieldName parsedFieldName = null;
        bool foundTableName = false;

        //find table name
        foreach (var alias in aliases)
        {
            // Only the first matching table alias counts, because the loop breaks on it.
            if (alias.Type == AliasType.TableName && alias.Name == tableName)
            {
                foundTableName = true;

                realTableName = alias.Target;
                break;
            }
        }

        //find field in target format
        foreach (var alias in aliases)
        {
            // The loop does not stop at a field alias whose table doesn't match, so a later alias
            // with the same name can still succeed.
            if (alias.Type == AliasType.FieldName && fieldName == alias.Name)
            {
                parsedFieldName = null;
                // The parser gets the quote strings by value, so the ref arguments are not
                // changed here.
                if (DatabaseParser.ParseFieldName(alias.Target, fieldStartQuoteChar, fieldEndQuoteChar,
                    out parsedFieldName))
                //found alias name for specified encoded field name (target name)
                {
                    //check if tableName is specified in target format
                    if (foundTableName)
                    {
                        if (realTableName == parsedFieldName.TableName)
                        {
                            //found specified table name
                            realFieldName = parsedFieldName.ColumnName;
                            return true;
                        }
                    }

                    // This is reached when no table alias was found, or when the target's table
                    // differs from the resolved one. It accepts a target that names the caller's
                    // original table directly.
                    if (tableName == parsedFieldName.TableName)
                    {
                        //found specified table name
                        realTableName = parsedFieldName.TableName;
                        realFieldName = parsedFieldName.ColumnName;
                        return true;
                    }
                }
            }
        }

        //fall back to the unaliased field name of an aliased table
        if (foundTableName)
        {
            realFieldName = fieldName;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rewrites fieldName in place, and only when resolution succeeds. On false, the object keeps
    /// its original table and column, so callers that need the original must pass a copy.
    /// </summary>
    internal static bool ResolveFieldNameAlias(
        List<AliasData> aliases,
        FieldName fieldName,
        ref string fieldStartQuoteChar,
        ref string fieldEndQuoteChar)
    {
        string newTableName = null;
        string newFieldName = null;
        newTableName = null;
        newFieldName = null;
        bool returnValue = HelperResolveFieldNameAlias(aliases, fieldName.TableName,
            fieldName.ColumnName, ref newTableName, ref newFieldName, ref fieldStartQuoteChar, ref fieldEndQuoteChar);
        if (returnValue)
        {
            fieldName.TableName = newTableName;
            fieldName.ColumnName = newFieldName;
        }

        return returnValue;
    }

    /// <summary>
    /// Reads the connection string fresh on each call and writes nothing back. A missing connection
    /// manager, setup, record set or connection gives false.
    /// </summary>
    internal static unsafe bool HelperGetTextFileUseHeader(FormatDoc* pFormatDoc, ATL.CString* recordSetName)
    {
        DatabaseConnectionManagerBase* connectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
        DatabaseSetupData databaseSetupData =
            (connectionManager != null) ? GetDatabaseSetupData(GetDataSourceSetup(connectionManager))
            : null;

        if (databaseSetupData == null)
            return false;

        RecordSetData recordSetData = null;
        DatabaseConnectionData connectionData = null;
        bool returnValue = HelperGetRecordSetDataAndConnectionData(
            databaseSetupData, (ATL.cn*)recordSetName, ConnectionType.TextFile, ref recordSetData, ref connectionData, true);
        if (!returnValue || recordSetData == null || connectionData == null)
            return false;

        TextFileDbConnectionStringBuilder connectionStringBuilder =
            new TextFileDbConnectionStringBuilder(connectionData.ConnectionString);
        return connectionStringBuilder.FirstRecordIsHeader;
    }

    /// <summary>
    /// Follows the same lookup chain as HelperGetTextFileUseHeader, but returns the builder's
    /// FieldCount. Any missing link in the chain gives 0.
    /// </summary>
    internal static unsafe int HelperGetTextFileFieldCount(FormatDoc* pFormatDoc, ATL.CString* recordSetName)
    {
        DatabaseConnectionManagerBase* connectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
        DatabaseSetupData databaseSetupData =
            (connectionManager != null) ? GetDatabaseSetupData(GetDataSourceSetup(connectionManager))
            : null;

        if (databaseSetupData == null)
            return 0;

        RecordSetData recordSetData = null;
        DatabaseConnectionData connectionData = null;
        bool returnValue = HelperGetRecordSetDataAndConnectionData(
            databaseSetupData, (ATL.cn*)recordSetName, ConnectionType.TextFile, ref recordSetData, ref connectionData, true);
        if (!returnValue || recordSetData == null || connectionData == null)
            return 0;

        TextFileDbConnectionStringBuilder connectionStringBuilder =
            new TextFileDbConnectionStringBuilder(connectionData.ConnectionString);
        return connectionStringBuilder.FieldCount;
    }

    /// <summary>
    /// Appends the leaf record sets of a tree in depth-first order, and never the
    /// MultiRecordSetData nodes themselves. Example: Multi{A, Multi{B, C}} adds A, B, C. A null
    /// node or a multi record set with null RecordSets adds nothing.
    /// </summary>
    internal static void HelperGetRecordSetDataFlatList(RecordSetData recordSetData, List<RecordSetData> flatList)
    {
        MultiRecordSetData multiRecordSetData = recordSetData as MultiRecordSetData;
        if (multiRecordSetData == null) {
            if (recordSetData != null)
                flatList.Add(recordSetData);
        } else if (multiRecordSetData.RecordSets != null) {
            foreach (RecordSetData childRecordSet in multiRecordSetData.RecordSets) {
                HelperGetRecordSetDataFlatList(childRecordSet, flatList);
            }
        }
    }

    /// <summary>
    /// A null setup gives null, while a setup with no primary record set gives an empty list.
    /// Callers must handle both results.
    /// </summary>
    internal static List<RecordSetData> HelperGetRecordSetDataFlatList(DatabaseSetupData databaseSetupData)
    {
        if (databaseSetupData == null)
            return null;

        RecordSetData recordSetData = databaseSetupData.GetPrimaryRecordSetData();
        List<RecordSetData> recordSets = new List<RecordSetData>();
        HelperGetRecordSetDataFlatList(recordSetData, recordSets);
        return recordSets;
    }

    /// <summary>
    /// Accepts only values from 0 to 11, which are cast directly to FieldSeparatorType. Any other
    /// value, or a null document, returns without changing anything.
    /// </summary>
    internal static unsafe void HelperSetDelimiter(FormatDoc* pFormatDoc, ATL.CString* recordSetName, int delimitation)
    {
        if (pFormatDoc == null || delimitation < 0 || delimitation > 11)
            return;

        DatabaseConnectionManagerBase* connectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
        DatabaseSetupData databaseSetupData =
            connectionManager != null ? GetDatabaseSetupData(GetDataSourceSetup(connectionManager))
            : null;

        if ( databaseSetupData == null )
            return;

        RecordSetData recordSetData = null;
        DatabaseConnectionData connectionData = null;
        bool returnValue = HelperGetRecordSetDataAndConnectionData(
            databaseSetupData, (ATL.cn*)recordSetName, ConnectionType.TextFile, ref recordSetData, ref connectionData, false);

        if (!returnValue
            || recordSetData == null
            || connectionData == null)
            return;

        TextFileDbConnectionStringBuilder connectionStringBuilder =
            new TextFileDbConnectionStringBuilder(connectionData.ConnectionString);
        // The new separator is written into connectionData's string before the document update
        // runs below.
        connectionStringBuilder.FieldSeparation = (FieldSeparatorType)delimitation;
        connectionData.ConnectionString = connectionStringBuilder.ToString();

        DocumentDatabaseConnectionManager* documentConnectionManager =
            GetDocumentDatabaseConnectionManager(pFormatDoc);
        // Unlike HelperSetTextFileUseHeader, which passes false, this call passes the result of
        // UseEmbeddedData for the document's connection manager.
        HelperUpdateDocumentFromDataSourceSetup(
            databaseSetupData, recordSetName, pFormatDoc,
            UseEmbeddedData((DatabaseConnectionManagerBase*)documentConnectionManager));
    }

    /// <summary>
    /// PathName is always replaced, even with an empty name. The EmbeddedData key is removed only
    /// when the new name is non-empty, so an empty name keeps any embedded data entry.
    /// </summary>
    internal static unsafe void HelperSetNewFilePathName(ref string connectionString, ATL.CString* newFileName)
    {
        TextFileDbConnectionStringBuilder builder = new TextFileDbConnectionStringBuilder(connectionString);

        builder.PathName = new string(GetString((ATL.CSimpleString*)newFileName));

        if (!IsEmpty((ATL.CSimpleString*)newFileName)) {
            builder.Remove("EmbeddedData");
        }

        connectionString = builder.ToString();
    }

    /// <summary>
    /// Guess only turns on UseLastKnownSchema and leaves FirstRecordIsHeader as it was. Available
    /// counts as using a header, and every other value counts as not using one. A no-header to
    /// header change on data that is not embedded is handed to
    /// HelperSetTextFileHeaderRecordParametersForCDSSCallbackUpdate. In all other cases the header
    /// flag is set here.
    /// </summary>
    internal static unsafe void HelperSetTextFileUseHeader(
        FormatDoc* pFormatDoc,
        ATL.CString* recordSetName,
        ClrDatabaseSupport.HeaderRecordAvailability headerAvailability)
    {
        if (pFormatDoc == null)
            return;

        DatabaseConnectionManagerBase* connectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
        DatabaseSetupData databaseSetupData =
            (connectionManager != null) ? GetDatabaseSetupData(GetDataSourceSetup(connectionManager))
            : null;

        if (databaseSetupData == null)
            return;

        RecordSetData recordSetData = null;
        DatabaseConnectionData connectionData = null;
        bool returnValue = HelperGetRecordSetDataAndConnectionData(
            databaseSetupData, (ATL.cn*)recordSetName, ConnectionType.TextFile, ref recordSetData, ref connectionData, false);

        if (!returnValue
            || recordSetData == null
            || connectionData == null)
            return;

        TextFileDbConnectionStringBuilder connectionStringBuilder =
            new TextFileDbConnectionStringBuilder(connectionData.ConnectionString);
        if (headerAvailability == ClrDatabaseSupport.HeaderRecordAvailability.Guess)
        {
            connectionStringBuilder.UseLastKnownSchema = true;
            connectionData.ConnectionString = connectionStringBuilder.ToString();
        }
        else
        {
            bool useHeaderRecord = headerAvailability == ClrDatabaseSupport.HeaderRecordAvailability.Available;
            DocumentDatabaseConnectionManager* documentConnectionManager =
                GetDocumentDatabaseConnectionManager(pFormatDoc);
            bool fromExistingDocument =
                UseEmbeddedData((DatabaseConnectionManagerBase*)documentConnectionManager);
            // Example: FirstRecordIsHeader false, Available requested, no embedded data goes to
            // the helper, and this method does not write the connection string. If the helper
            // returns false, the document is not updated.
            if (!connectionStringBuilder.FirstRecordIsHeader && useHeaderRecord && !fromExistingDocument)
            {
                if (!HelperSetTextFileHeaderRecordParametersForCDSSCallbackUpdate(pFormatDoc, databaseSetupData, recordSetData, connectionData))
                    return;
            }
            else
            {
                // UseLastKnownSchema is true only when a header is being turned off on embedded
                // data. Every other combination reaching this point clears it.
                if (connectionStringBuilder.FirstRecordIsHeader && !useHeaderRecord && fromExistingDocument)
                {
                    connectionStringBuilder.UseLastKnownSchema = true;
                }
                else
                {
                    connectionStringBuilder.UseLastKnownSchema = false;
                }

                connectionStringBuilder.FirstRecordIsHeader = headerAvailability == ClrDatabaseSupport.HeaderRecordAvailability.Available;

                connectionData.ConnectionString = connectionStringBuilder.ToString();
            }
        }

        HelperUpdateDocumentFromDataSourceSetup(
            databaseSetupData,
            recordSetName,
            pFormatDoc,
            false);
    }

    /// <summary>
    /// Removes, at every nesting level, the leaf record sets whose Connection equals
    /// connectionName. MultiRecordSetData nodes are recursed into but never removed, even if they
    /// end up empty.
    /// </summary>
    internal static void HelperRemoveFromConnectionNamedRecordSets(
        List<RecordSetData> recordSets,
        string connectionName)
    {
        if (recordSets != null) {
            List<RecordSetData> recordSetsToRemove = new List<RecordSetData>();
            foreach (RecordSetData recordSetData in recordSets) {
                MultiRecordSetData multiRecordSetData = recordSetData as MultiRecordSetData;
                if (multiRecordSetData != null) {
                    HelperRemoveFromConnectionNamedRecordSets(multiRecordSetData.RecordSets,
                        connectionName);
                } else if (recordSetData.Connection == connectionName) {
                    recordSetsToRemove.Add(recordSetData);
                }
            }

            // Removals are applied after the loop, because changing a List<T> while a foreach
            // walks it throws InvalidOperationException.
            foreach (RecordSetData recordSetToRemove in recordSetsToRemove) {
                recordSets.Remove(recordSetToRemove);
            }
        }
    }

    /// <summary>
    /// Removes leaf record sets bound by name to a named connection whose Type is among the
    /// databaseFlags flags. Example: with databaseFlags holding TextFile, a record set whose
    /// Connection is "Orders" is removed when "Orders" is a TextFile connection.
    /// </summary>
    internal static void HelperRemoveFromNativeTypeNamedRecordSets(
        List<RecordSetData> recordSets,
        List<DatabaseConnectionData> namedConnections,
        ConnectionType databaseFlags)
    {
        if (recordSets != null) {
            List<RecordSetData> recordSetsToRemove = new List<RecordSetData>();
            foreach (RecordSetData recordSetData in recordSets)
            {
                MultiRecordSetData multiRecordSetData = recordSetData as MultiRecordSetData;
                if (multiRecordSetData != null) {
                    HelperRemoveFromNativeTypeNamedRecordSets(multiRecordSetData.RecordSets, namedConnections, databaseFlags);
                    continue;
                }

                // Record sets with no connection name, or with a name starting with '@', are never
                // matched against namedConnections.
                if (string.IsNullOrEmpty(recordSetData.Connection) || recordSetData.Connection[0] == '@') {
                    continue;
                }

                foreach (DatabaseConnectionData namedConnection in namedConnections) {
                    if (databaseFlags.HasFlag(namedConnection.Type)) {
                        if (namedConnection.Name == recordSetData.Connection) {
                            // If several named connections match, the same record set is queued
                            // more than once. The extra Remove calls find nothing and return
                            // false.
                            recordSetsToRemove.Add(recordSetData);
                        }
                    }
                }
            }

            foreach (RecordSetData recordSetToRemove in recordSetsToRemove) {
                recordSets.Remove(recordSetToRemove);
            }
        }
    }

    /// <summary>
    /// Creates a new ServerStatelessConnection on every call and passes null to the check.
    /// </summary>
    internal static bool IsSystemDatabaseUpgradeRequired()
    {
        return new ServerStatelessConnection().IsDbUpgradeRequired(null);
    }

    /// <summary>
    /// Follows the same rules as HelperSetNewFilePathName, using the JSON connection-string
    /// builder.
    /// </summary>
    internal static unsafe void HelperSetNewJsonFilePathName(ref string connectionString, ATL.CString* newFileName)
    {
        JsonDbConnectionStringBuilder builder = new JsonDbConnectionStringBuilder(connectionString);

        builder.PathName = new string(GetString((ATL.CSimpleString*)newFileName));

        if (!IsEmpty((ATL.CSimpleString*)newFileName)) {
            builder.Remove("EmbeddedData");
        }

        connectionString = builder.ToString();
    }

    /// <summary>
    /// Follows the same rules as HelperSetNewFilePathName, using the XML connection-string builder.
    /// </summary>
    internal static unsafe void HelperSetNewXmlFilePathName(ref string connectionString, ATL.CString* newFileName)
    {
        XMLFileDbConnectionStringBuilder builder = new XMLFileDbConnectionStringBuilder(connectionString);

        builder.PathName = new string(GetString((ATL.CSimpleString*)newFileName));

        if (!IsEmpty((ATL.CSimpleString*)newFileName)) {
            builder.Remove("EmbeddedData");
        }

        connectionString = builder.ToString();
    }

    /// <summary>
    /// Dereferences databaseSetupData without a null check, so callers must pass a non-null setup.
    /// </summary>
    internal static unsafe bool RecordSetHasField(
        DatabaseSetupData databaseSetupData,
        ATL.CString* recordSetName,
        ATL.CString* tableName,
        ATL.CString* columnName)
    {
        return RecordSetHasField(FindRecordSetData(databaseSetupData.RecordSets, recordSetName), tableName, columnName);
    }

    /// <summary>
    /// Prefers the setup obtained from the document. Only when that is null does it search the
    /// native database setup converted to managed form.
    /// </summary>
    internal static unsafe bool RecordSetHasField(
        FormatDoc* pFormatDoc,
        ATL.CString* recordSetName,
        ATL.CString* tableName,
        ATL.CString* columnName)
    {
        if (pFormatDoc == null)
            return false;

        DatabaseSetupData databaseSetupData = GetDataSourceSetupFromFormatDoc(pFormatDoc);
        if (databaseSetupData != null)
            return RecordSetHasField(FindRecordSetData(databaseSetupData.RecordSets, recordSetName), tableName, columnName);

        return RecordSetHasField(GetNativeDatabaseSetup(GetDocumentDatabaseSetup(pFormatDoc)), recordSetName, tableName, columnName);
    }

    /// <summary>
    /// True when the record set's last known schema holds the column, in the given table when one
    /// is given. A null record set or a record set without a known schema gives false.
    /// </summary>
    internal static unsafe bool RecordSetHasField(RecordSetData recordSetData, ATL.CString* tableName, ATL.CString* columnName)
    {
        if (recordSetData == null || recordSetData.LastKnownSchemaFieldList == null)
            return false;

        // Both native strings are copied into managed strings before the comparison loop.
        FieldName fieldNameToFind = new FieldName();
        fieldNameToFind.TableName = new string(GetString((ATL.CSimpleString*)tableName));
        fieldNameToFind.ColumnName = new string(GetString((ATL.CSimpleString*)columnName));
        foreach (FieldData fieldData in recordSetData.LastKnownSchemaFieldList)
        {
            // Cached schema names are parsed with square-bracket quotes, as in
            // HelperFindFieldDataFromCachedFieldName.
            if (fieldNameToFind.CompareAvailable(DatabaseParser.ParseFieldName(fieldData.Name, "[", "]")))
                return true;
        }

        return false;
    }

    /// <summary>
    /// An empty table name returns false before the shared service is touched. The document owner
    /// is set before RemoveTable, so the singleton acts for this document.
    /// </summary>
    internal static unsafe bool RemoveTable(FormatDoc* pFormatDoc, ATL.CString* selectedTableName)
    {
        if (pFormatDoc == null)
            return false;

        if (IsEmpty((ATL.CSimpleString*)selectedTableName))
            return false;

        SetDataBuilderDocumentOwner(pFormatDoc);

        string tableName = IsEmpty((ATL.CSimpleString*)selectedTableName)
            ? null
            : new string(GetString((ATL.CSimpleString*)selectedTableName));
        bool removed = DataBuilderDatabaseService.Instance.RemoveTable(tableName);
        // The document is refreshed only when a table was actually removed.
        if (removed)
            RefreshDocumentAfterCacheUpdate(pFormatDoc);

        return removed;
    }

    /// <summary>
    /// DocumentOwnerId must be set first, because GetCacheUpdatedForFormat on the shared instance
    /// reports for the current owner. Notification happens only when it returns true.
    /// </summary>
    internal static unsafe void RefreshDocumentAfterCacheUpdate(FormatDoc* pFormatDoc)
    {
        if (pFormatDoc == null)
            return;

        DataBuilderDatabaseService.Instance.DocumentOwnerId = new IntPtr(pFormatDoc);
        if (DataBuilderDatabaseService.Instance.GetCacheUpdatedForFormat())
            NotifyDatabaseCacheUpdated(pFormatDoc);
    }

    /// <summary>
    /// Sets the shared service's owner to this document before cleaning up, so the cleanup targets
    /// this document's connections.
    /// </summary>
    internal static unsafe void CleanupDocumentConnections(FormatDoc* pFormatDoc)
    {
        if (pFormatDoc == null)
            return;

        DataBuilderDatabaseService.Instance.DocumentOwnerId = new IntPtr(pFormatDoc);
        DataBuilderDatabaseService.Instance.CleanupDocumentConnections(true);
    }

    /// <summary>
    /// An empty server name is ignored and the service keeps its current name.
    /// </summary>
    internal static unsafe void SetLocalDbServerName(ATL.CString* serverName)
    {
        if (IsEmpty((ATL.CSimpleString*)serverName))
            return;

        DataBuilderDatabaseService service = DataBuilderDatabaseService.Instance;
        service.SetLocalDBServerName(new string(GetString((ATL.CSimpleString*)serverName)));
    }

    /// <summary>
    /// Passes a null server pointer and no forced retest, so an earlier cached result is reused
    /// when there is one.
    /// </summary>
    internal static unsafe bool IsLocalDbAvailable()
    {
        return EnsureLocalDbInstance(null, false) == ClrDatabaseSupport.LocalDbErrorCode.Success;
    }

    // The result of the last LocalDB test. None until a test has run.
    static LocalDbConnectError localDbConnectError;

    /// <summary>
    /// A result other than None is cached in localDbConnectError and reused until forceRetest is
    /// true. Only a None state or a forced retest calls EnsureInstanceExistence. The cached value
    /// is shared by all callers in the process.
    /// </summary>
    internal static unsafe ClrDatabaseSupport.LocalDbErrorCode EnsureLocalDbInstance(char* serverName, bool forceRetest)
    {
        if (!forceRetest && localDbConnectError != LocalDbConnectError.None)
            return GetLocalDbErrorCode();

        DataBuilderDatabaseService service = DataBuilderDatabaseService.Instance;
        localDbConnectError = service.EnsureInstanceExistence(new string(serverName));
        return GetLocalDbErrorCode();
    }

    /// <summary>
    /// Maps the cached state to the native error code. Success, NotInstalled and ConnectFailed map
    /// one to one, and every other value, including None, gives None.
    /// </summary>
    internal static ClrDatabaseSupport.LocalDbErrorCode GetLocalDbErrorCode()
    {
        switch (localDbConnectError)
        {
            case LocalDbConnectError.Success:
                return ClrDatabaseSupport.LocalDbErrorCode.Success;
            case LocalDbConnectError.NotInstalled:
                return ClrDatabaseSupport.LocalDbErrorCode.NotInstalled;
            case LocalDbConnectError.ConnectFailed:
                return ClrDatabaseSupport.LocalDbErrorCode.ConnectFailed;
            default:
                return ClrDatabaseSupport.LocalDbErrorCode.None;
        }
    }

    /// <summary>
    /// Searches the flattened leaf record sets in order and returns the first schema field that
    /// matches. A non-blank RecordSetName limits the search to the record set with exactly that
    /// name, compared case-sensitively. Record sets with aliases resolve the name with their own
    /// quote strings before comparing.
    /// </summary>
    internal static FieldData HelperFindFieldDataFromCachedFieldName(DatabaseSetupData databaseSetupData, FieldName fieldNameToFind)
    {
        if (databaseSetupData == null)
            return null;

        List<RecordSetData> recordSets = HelperGetRecordSetDataFlatList(databaseSetupData);
        if (recordSets == null)
            return null;

        foreach (RecordSetData recordSetData in recordSets)
        {
            // A blank or whitespace RecordSetName searches every record set.
            if (!string.IsNullOrWhiteSpace(fieldNameToFind.RecordSetName)
                && !string.Equals(fieldNameToFind.RecordSetName, recordSetData.Name))
                continue;

            if (recordSetData.LastKnownSchemaFieldList == null)
                continue;

            FieldName fieldNameInRecordSet = fieldNameToFind;
            if (recordSetData.AliasList != null && recordSetData.AliasList.Count > 0)
            {
                // The quote strings start empty and are filled by HelperGetFieldQuoteChars from
                // this record set's connection.
                string fieldStartQuoteChar = "";
                string fieldEndQuoteChar = "";
                HelperGetFieldQuoteChars(recordSetData, databaseSetupData.DatabaseConnections,
                    ref fieldStartQuoteChar, ref fieldEndQuoteChar);
                // A copy is resolved, so this set's aliases don't carry over to the record sets
                // checked after this one.
                fieldNameInRecordSet = fieldNameToFind.ShallowCopy();
                ResolveFieldNameAlias(recordSetData.AliasList, fieldNameInRecordSet,
                    ref fieldStartQuoteChar, ref fieldEndQuoteChar);
            }

            foreach (FieldData fieldData in recordSetData.LastKnownSchemaFieldList)
            {
                // Cached schema names use square-bracket quotes no matter which connection type
                // they came from.
                FieldName fieldName = DatabaseParser.ParseFieldName(fieldData.Name, "[", "]");
                if (fieldNameInRecordSet.CompareAvailable(fieldName))
                    return fieldData;
            }
        }

        return null;
    }

    /// <summary>
    /// Converts the native field name to a managed FieldName and reports whether any cached schema
    /// field matches it. A null document or a missing setup gives false.
    /// </summary>
    internal static unsafe bool HasCachedFieldNames(FormatDoc* pFormatDoc, DbFieldName* dbFieldNameToFind)
    {
        if (pFormatDoc == null)
            return false;

        DatabaseSetupData databaseSetupData = GetDataSourceSetupFromFormatDoc(pFormatDoc);
        if (databaseSetupData == null)
            return false;

        FieldName fieldNameToFind = ConvertToFieldName(dbFieldNameToFind);
        return HelperFindFieldDataFromCachedFieldName(databaseSetupData, fieldNameToFind) != null;
    }

    /// <summary>
    /// Both pointers are wrapped as IntPtr values, and options is cast directly to GetFieldOption,
    /// so the integer must be a valid value of that enum.
    /// </summary>
    internal static unsafe bool HasUpdates(
        FormatDoc* pFormatDoc,
        void* objectPointer,
        int options)
    {
        if (pFormatDoc == null)
            return false;

        return FormatFieldNameCacheService.Instance.HasUpdates(
            new IntPtr(pFormatDoc),
            new IntPtr(objectPointer),
            (GetFieldOption)options);
    }

    /// <summary>
    /// Cachers for the document are shut down before its caches are cleared. Both calls use the
    /// same pointer value as the key.
    /// </summary>
    internal static unsafe void ClearCaches(FormatDoc* pFormatDoc)
    {
        if (pFormatDoc == null)
            return;

        var instance = FormatFieldNameCacheService.Instance;
        IntPtr formatDocRaw = new IntPtr(pFormatDoc);
        instance.ShutdownAllCachers(formatDocRaw);
        instance.ClearAllCaches(formatDocRaw);
    }

    /// <summary>
    /// Acts on the process-wide cache service instance, not on one document.
    /// </summary>
    internal static void StopCacheCleanupTask()
    {
        FormatFieldNameCacheService.Instance.StopCleanupTask();
    }

    /// <summary>
    /// Returns null unless the primary record set is a MultiRecordSetData. A non-empty Joins list
    /// is returned as the same list object, so changes to it affect the record set. Otherwise a new
    /// list holds the single Join, or is empty. databaseSetupData must not be null.
    /// </summary>
    internal static List<JoinData> GetJoins(DatabaseSetupData databaseSetupData)
    {
        List<JoinData> returnValue = null;
        MultiRecordSetData recordSetData =
            databaseSetupData.GetPrimaryRecordSetData() as MultiRecordSetData;
        if (recordSetData != null) {
            if (recordSetData.Joins != null && recordSetData.Joins.Count != 0) {
                returnValue = recordSetData.Joins;
            } else {
                returnValue = new List<JoinData>();
                if (recordSetData.Join != null) {
                    returnValue.Add(recordSetData.Join);
                }
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Only TextFile, Xml and Json connections count as file based, and a null connection gives
    /// false.
    /// </summary>
    internal static bool IsFileBasedConnection(DatabaseConnectionData databaseConnectionData)
    {
        if (databaseConnectionData == null)
            return false;

        return databaseConnectionData.Type == ConnectionType.TextFile ||
             databaseConnectionData.Type == ConnectionType.Xml ||
             databaseConnectionData.Type == ConnectionType.Json;
    }

    /// <summary>
    /// Parses the statement with ParseOnlyForSelect for the given connection type. The result is
    /// false when no database object exists for that type or parsing fails, and otherwise the
    /// negation of AllowDuplicates. The parse exception is discarded.
    /// </summary>
    internal static unsafe bool SelectOnly(
        ATL.CString* sqlStatement,
        ConnectionType connectionType
    )
    {
        string sqlText = new String(GetString((ATL.CSimpleString*)sqlStatement));

        string prefix = "";
        SqlParserComponents sqlParserComponents =
            new SqlParserComponents(sqlText, null, 0, prefix, prefix, false);
        sqlParserComponents.ParseOptions = SqlParserComponents.ParsingOptions.ParseOnlyForSelect;

        Exception exception = null;
        var database = DatabaseFactory.CreateDatabase(connectionType);
        if (database == null)
            return false;

        if (!database.ParseSelectStatement(sqlParserComponents, out exception))
            return false;

        return !sqlParserComponents.AllowDuplicates;
    }

    /// <summary>
    /// Returns true as soon as any leaf record set with a resolvable connection gives true. Errors
    /// from looking up the connection are ignored, and record sets whose connection can't be found
    /// are skipped.
    /// </summary>
    internal static bool SelectOnly(DatabaseSetupData databaseSetupData)
    {
        bool returnValue = false;
        if (databaseSetupData != null) {
            RecordSetData recordSetData = databaseSetupData.GetPrimaryRecordSetData();

            List<RecordSetData> leafRecordSets =
                new List<RecordSetData>();
            HelperGetRecordSetDataFlatList(recordSetData, leafRecordSets);
            if (leafRecordSets != null) {
                foreach (RecordSetData recordSet in leafRecordSets) {
                    List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
                    DatabaseErrorCode errorCode = DatabaseErrorCode.Success;
                    string errorMessage = "";
                    DatabaseConnectionData connectionData =
                        XmlSerializationUtility.GetDatabaseConnectionData(recordSet.Connection, databaseConnections, out errorCode,
                            out errorMessage);
                    if (connectionData != null && SelectOnly(recordSet, connectionData)) {
                        returnValue = true;
                        break;
                    }
                }
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Parses the record set's select command for the connection's type. A record set without a
    /// select command gives false.
    /// </summary>
    internal static unsafe bool SelectOnly(RecordSetData recordSetData, DatabaseConnectionData connectionData)
    {
        // The remaining code needs a non-empty command. A null SelectCommand or an empty command
        // returns false before any native string is built.
        if (recordSetData.SelectCommand == null || string.IsNullOrEmpty(recordSetData.SelectCommand.Command))
            return false;

        ATL.CString sqlStatement = new ATL.CString();
        // The managed command is pinned only while anjc runs.
        fixed (char* command = recordSetData.SelectCommand.Command)
            anjc((ATL.cn*)&sqlStatement, command);
        try
        {
            return SelectOnly(&sqlStatement, connectionData.Type);
        }
        finally
        {
            // anjs runs in the finally block, so it happens even when parsing throws.
            anjs((ATL.cn*)&sqlStatement);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe TextFileDbDataReader TextFileDbDataReaderFromHandle(
        DataSourceHandle* datasource)
    {
        // Reads the first eight bytes at datasource as a GCHandle value and casts its target to
        // TextFileDbDataReader. Converting a zero IntPtr to a GCHandle throws
        // InvalidOperationException, and a target of another type throws InvalidCastException. The
        // handle is not freed here.
        IntPtr gcHandle = new IntPtr(*((long*) datasource));
        System.Runtime.InteropServices.GCHandle dataSourceHandle =
            (System.Runtime.InteropServices.GCHandle) gcHandle;
        return (TextFileDbDataReader)dataSourceHandle.Target;
    }
}
