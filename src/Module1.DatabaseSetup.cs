/*
 * Reads a document's database setup from its XML configuration into a DatabaseSetupData, finds
 * record sets and their connections in it, edits the setup, and maps connection types to keys and
 * codes. Most lookups parse the setup with GetDatabaseSetupData, then resolve a record set and its
 * connection through HelperGetRecordSetDataAndConnectionData, zsc or
 * XmlSerializationUtility.GetDatabaseConnectionData. The error code and message from that library
 * lookup are always discarded. Editing paths such as zsv and the FormatDoc overload of zto change
 * the parsed setup and then write it back to the document. In the type-matching helpers, a
 * ConnectionType of 0 matches a connection of any type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using Seagull.Data;
using Seagull.Data.Core;
using Seagull.Data.Databases;
using Seagull.Data.TextFileClient;
using Seagull.Data.XmlSerialization;
using Seagull.Data.XmlSerialization.XmlSerializationUtility;
using Seagull.Data.Configuration.Model;
using Seagull.Data.Configuration.Model.Transformers;
using SSecurityCenterSupport;

unsafe internal partial class Module1 {

	/// <summary>
	/// Acts only when the setup's first record set is a MultiRecordSetData: its joins, its child
	/// record sets and the setup's connections go to zqi. A null setup, an empty record set list or
	/// any other record set kind does nothing.
	/// </summary>
	internal static void zqj(Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData) {
		if ((databaseSetupData != null) && (databaseSetupData.RecordSets != null) && (databaseSetupData.RecordSets.Count != 0)) {
			// Only index 0 is examined; the as cast yields null for a plain record set, which ends
			// the method.
			MultiRecordSetData multiRecordSetData = databaseSetupData.RecordSets[0] as MultiRecordSetData;
			if (multiRecordSetData != null) {
				List<JoinData> joins = GetJoins(multiRecordSetData);
				zqi(joins, multiRecordSetData.RecordSets, databaseSetupData.DatabaseConnections);
			}
		}
	}

	/// <summary>
	/// When anpf reports true for the configuration, no XML is parsed and null is returned;
	/// otherwise the text is handed to DbDataTransformer.XmlToDatabaseSetupData.
	/// </summary>
	internal static Seagull.Data.XmlSerialization.DatabaseSetupData GetDatabaseSetupData(ATL.cn* xmlConfig) {
		if (anpf((ATL.eu*)xmlConfig)) return null;
		return DbDataTransformer.XmlToDatabaseSetupData(new string(anjt((ATL.eu*)xmlConfig)));
	}

	internal static Seagull.Data.XmlSerialization.DatabaseSetupData GetDataSourceSetupFromFormatDoc(FormatDoc* pFormatDoc) {
		if (pFormatDoc == null) {
			return null;
		}
		else {
			// The chain runs from the document's connection manager to its data source setup, and
			// that setup is then parsed.
			return GetDatabaseSetupData(GetDataSourceSetup((DatabaseConnectionManagerBase*)GetDocumentDatabaseConnectionManager(pFormatDoc)));
		}
	}

	/// <summary>
	/// The anpf check repeats the one inside GetDatabaseSetupData, so the result equals calling
	/// GetDatabaseSetupData directly.
	/// </summary>
	internal static Seagull.Data.XmlSerialization.DatabaseSetupData zsa(ATL.cn* databaseConfiguration) {
		if (anpf((ATL.eu*)databaseConfiguration)) {
			return null;
		}
		else {
			return GetDatabaseSetupData(databaseConfiguration);
		}
	}

	/// <summary>
	/// Returns the first connection whose Name equals the record set's Connection by ordinal string
	/// equality and whose Type equals connectionType, or of any type when connectionType is 0. With
	/// connections ("Orders", Odbc) and ("Orders", SqlServer), SqlServer returns the second and 0
	/// returns the first. A null setup, record set or connection list, or no match, gives null.
	/// </summary>
	internal static Seagull.Data.XmlSerialization.DatabaseConnectionData zsc(Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData, Seagull.Data.XmlSerialization.RecordSetData recordSetData, ConnectionType connectionType) {
		if (databaseSetupData != null) {
			if (recordSetData != null) {
				List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
				if (databaseConnections != null) {
					foreach (DatabaseConnectionData current in databaseConnections) {
						string name = current.Name;
						if (recordSetData.Connection == name && (current.Type == connectionType || connectionType == 0)) {
							return current;
						}
					}
					return null;
				}
				else {
					return null;
				}
			}
			else {
				return null;
			}
		}
		else {
			return null;
		}
	}

	/// <summary>
	/// Delegates to the library lookup by connection name. recordSetData must not be null, because
	/// its Connection is read with no check.
	/// </summary>
	internal static Seagull.Data.XmlSerialization.DatabaseConnectionData zsc(Seagull.Data.XmlSerialization.RecordSetData recordSetData, List<DatabaseConnectionData> databaseConnections) {
		DatabaseErrorCode databaseErrorCode = 0u;
		string errorMsg = "";
		return XmlSerializationUtility.GetDatabaseConnectionData(recordSetData.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HelperGetRecordSetDataAndConnectionData(Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData, ATL.cn* recordSetName, ConnectionType connectionType, ref Seagull.Data.XmlSerialization.RecordSetData recordSetData, ref Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData, [MarshalAs(UnmanagedType.U1)] bool bSearchNamedConnections) {
		if (databaseSetupData == null) {
			return false;
		}
		// Cleared before the lookups so that a failed search returns null instead of the caller's
		// earlier value.
		databaseConnectionData = null;
		Seagull.Data.XmlSerialization.RecordSetData recordSetData2 = FindRecordSetData(databaseSetupData.RecordSets, recordSetName);
		recordSetData = recordSetData2;
		if (recordSetData2 == null) {
			return false;
		}
		Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData2 = zsc(databaseSetupData, recordSetData2, connectionType);
		databaseConnectionData = databaseConnectionData2;
		if (databaseConnectionData2 == null && bSearchNamedConnections) {
			List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
			Seagull.Data.XmlSerialization.RecordSetData recordSetData3 = recordSetData;
			DatabaseErrorCode databaseErrorCode = 0u;
			string errorMsg = "";
			Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData3 = XmlSerializationUtility.GetDatabaseConnectionData(recordSetData3.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
			databaseConnectionData = databaseConnectionData3;
			// The library lookup does not filter by type, so a result of another type is dropped
			// here, matching the rule used in zsc.
			if (databaseConnectionData3 != null && databaseConnectionData3.Type != connectionType && connectionType != 0) {
				databaseConnectionData = null;
			}
		}
		return databaseConnectionData != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool zsf(Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData, ConnectionType connectionTypeDesired, ref Seagull.Data.XmlSerialization.RecordSetData recordSetData, ref Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData) {
		if (databaseSetupData == null) {
			return false;
		}
		else {
			Seagull.Data.XmlSerialization.RecordSetData recordSetData2 = databaseSetupData.GetPrimaryRecordSetData();
			List<Seagull.Data.XmlSerialization.RecordSetData> list = new List<Seagull.Data.XmlSerialization.RecordSetData>();
			HelperGetRecordSetDataFlatList(recordSetData2, list);
			if (list != null) {
				foreach (Seagull.Data.XmlSerialization.RecordSetData current in list) {
					if (current != null) {
						List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
						DatabaseErrorCode databaseErrorCode = 0;
						string errorMsg = "";
						Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData2 = XmlSerializationUtility.GetDatabaseConnectionData(current.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
						if (databaseConnectionData2 != null && (connectionTypeDesired == databaseConnectionData2.Type || connectionTypeDesired == 0)) {
							recordSetData = current;
							databaseConnectionData = databaseConnectionData2;
							return true;
						}
					}
				}
				return false;
			}
			else {
				return false;
			}
		}
	}

	/// <summary>
	/// The caller must pass a non-null setup, because the primary record set is read from it
	/// without a check.
	/// </summary>
	internal static Seagull.Data.XmlSerialization.RecordSetData GetDataObject(Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData) {
		return databaseSetupData.GetPrimaryRecordSetData();
	}

	/// <summary>
	/// Rewrites fieldName in place to use aliases. The table alias is the first TableName alias
	/// whose Target equals the field's table. The field alias comes from FieldName alias targets
	/// parsed with the given quote strings, which are only read here. A match needs both the column
	/// and the table to be equal, and with no break the last match wins.
	/// </summary>
	internal static void zsl(List<AliasData> aliases, FieldName fieldName, ref string fieldStartQuoteChar, ref string fieldEndQuoteChar) {
		if (aliases != null && fieldName != null) {
			string tableAlias = null;
			string fieldAlias = null;
			foreach (AliasData current in aliases) {
				if (current.Type == AliasType.TableName && current.Target == fieldName.TableName) {
					tableAlias = current.Name;
					break;
				}
			}
			foreach (AliasData current2 in aliases) {
				if (current2.Type == AliasType.FieldName) {
					FieldName fieldName2 = null;
					// Targets that fail to parse are skipped and cannot supply an alias.
					if (DatabaseParser.ParseFieldName(current2.Target, fieldStartQuoteChar, fieldEndQuoteChar, out fieldName2)) {
						if (fieldName.ColumnName == fieldName2.ColumnName) {
							if (fieldName.TableName == fieldName2.TableName) {
								fieldAlias = current2.Name;
							}
						}
					}
				}
			}
			// Both names are replaced only after both loops, so field aliases are matched against
			// the original table name. If the target parses to table Customers and column Name,
			// aliases c for Customers and n for that field turn Customers.Name into c.n.
			if (tableAlias != null) {
				fieldName.TableName = tableAlias;
			}
			if (fieldAlias != null) {
				fieldName.ColumnName = fieldAlias;
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool zso(FormatDoc* pFormatDoc) {
		if (pFormatDoc != null) {
			Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData = GetDataSourceSetupFromFormatDoc(pFormatDoc);
			if (databaseSetupData == null) {
				return false;
			}
			else {
				foreach (Seagull.Data.XmlSerialization.DatabaseConnectionData current in databaseSetupData.DatabaseConnections) {
					if (current.Type == ConnectionType.DataBuilder || current.Type == ConnectionType.Integration) {
						return true;
					}
				}
				return false;
			}
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// Changes the server of a named record set's connection, and runs only when apiu allows it.
	/// The setup comes from the connection manager that owns the record set. The connection is
	/// resolved with the Automatic type and the named-connection fallback, and then the new server
	/// name is applied through a DatabaseInterface.
	/// </summary>
	internal static void zsv(FormatDoc* pFormatDoc, ATL.cn* recordSetName, ATL.cn* server) {
		if (apiu(true, InteractiveType.AllowInteractive, true)) {
			DatabaseConnectionManagerBase* databaseConnectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
			DatabaseSetupData databaseSetupData;
			if (databaseConnectionManager == null) {
				databaseSetupData = null;
			}
			else {
				databaseSetupData = GetDatabaseSetupData(GetDataSourceSetup(databaseConnectionManager));
			}
			if (databaseSetupData != null) {
				Seagull.Data.XmlSerialization.RecordSetData recordSetData = null;
				Seagull.Data.XmlSerialization.DatabaseConnectionData databaseConnectionData = null;
				if (HelperGetRecordSetDataAndConnectionData(databaseSetupData, recordSetName, ConnectionType.Automatic, ref recordSetData, ref databaseConnectionData, true)) {
					DatabaseInterface databaseInterface = DatabaseInterfaceFactory.CreateDatabaseInterface(databaseConnectionData, recordSetData, false);
					if (databaseInterface != null) {
						databaseInterface.ServerName = new string(anjt((ATL.eu*)server));
						string newConnectionString = databaseInterface.ConnectionStringWithoutCredentials;
						// Nothing is written back when the credential-free string is unchanged.
						// Cached credentials are copied while the old connection string is still
						// available as the source key, before it is overwritten. The setup is then
						// stored into the document.
						if (databaseConnectionData.ConnectionString != newConnectionString) {
							DatabaseCredentialCacheSingleton.Instance.CopyCredentials(databaseConnectionData.ConnectionString, databaseInterface.ConnectionStringWithoutCredentials);
							databaseConnectionData.ConnectionString = databaseInterface.ConnectionStringWithoutCredentials;
							HelperUpdateDocumentFromDataSourceSetup(databaseSetupData, recordSetName, pFormatDoc, UseEmbeddedData((DatabaseConnectionManagerBase*)GetDocumentDatabaseConnectionManager(pFormatDoc)));
						}
					}
				}
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HelperGetFieldQuoteChars(Seagull.Data.XmlSerialization.RecordSetData recordSetData, List<DatabaseConnectionData> databaseConnections, ref string start, ref string end) {
		DatabaseErrorCode databaseErrorCode = 0u;
		string errorMsg = "";
		DatabaseConnectionData databaseConnectionData = XmlSerializationUtility.GetDatabaseConnectionData(recordSetData.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
		if (databaseConnectionData == null) {
			return false;
		}
		else {
			DatabaseInterface databaseInterface = DatabaseInterfaceFactory.CreateDatabaseInterface(databaseConnectionData, recordSetData, false);
			if (databaseInterface == null) {
				return false;
			}
			else if (databaseInterface.HasError) {
				return false;
			}
			else {
				start = databaseInterface.FieldStartQuoteChar;
				end = databaseInterface.FieldEndQuoteChar;
				return true;
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ztb(ref string name) {
		// A non-null name is accepted unless its first character is '@'. An empty string throws
		// IndexOutOfRangeException from name[0].
		return name != null && name[0] != '@';
	}

	/// <summary>
	/// Maps a connection type to a key string. The Access and Access2007 pair share one key, as do
	/// the Excel and Excel2007 pair. Any type without a case, such as OracleNative, MongoDB or
	/// Automatic, gives "Database.Unknown".
	/// </summary>
	internal static string zti(ConnectionType type) {
		switch (type) {
		case ConnectionType.SqlServer:
			return "Database.SqlServer";
		case ConnectionType.Access:
		case ConnectionType.Access2007:
			return "Database.Access";
		case ConnectionType.Excel:
		case ConnectionType.Excel2007:
			return "Database.Excel";
		case ConnectionType.Informix:
			return "Database.Informix";
		case ConnectionType.Oracle:
			return "Database.Oracle";
		case ConnectionType.TextFile:
			return "Database.TextFile";
		case ConnectionType.SapMaestro:
			return "Database.SAPIDocFile";
		case ConnectionType.MySql:
			return "Database.MySQL";
		case ConnectionType.Firebird:
			return "Database.Firebird";
		case ConnectionType.OleDb:
			return "Database.OLEDB";
		case ConnectionType.Odbc:
			return "Database.ODBC";
		case ConnectionType.DB2:
			return "Database.DB2";
		case ConnectionType.UDL:
			return "Database.UDL";
		case ConnectionType.PostgreSQL:
			return "Database.PostgreSQL";
		case ConnectionType.Xml:
			return "Database.XML";
		case ConnectionType.MariaDB:
			return "Database.MariaDB";
		case ConnectionType.DataBuilder:
			return "Database.DataBuilder";
		case ConnectionType.Json:
			return "Database.JSON";
		case ConnectionType.SapHana:
			return "Database.SAPHANA";
		default:
			return "Database.Unknown";
		}
	}

	/// <summary>
	/// Adds a connection built by ztn and a primary record set bound to it. A null setup is first
	/// replaced by a new one. Each call appends another connection and another record set marked
	/// Primary, and existing entries are left as they are. When DatabaseConnections is null nothing
	/// is added.
	/// </summary>
	internal static void zto(ref Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData, ATL.cn* pConnectionName, ATL.cn* dataFileName, ATL.cn* embeddedData, int delimitationType, [MarshalAs(UnmanagedType.U1)] bool useFieldNameFromFirstRecord, ATL.cn* delimiter, int nHeaderRecordNumber) {
		if (databaseSetupData == null) {
			databaseSetupData = new DatabaseSetupData();
		}
		List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
		if (databaseConnections != null) {
			DatabaseConnectionData databaseConnectionData = new DatabaseConnectionData();
			// The list is passed before the new connection is added, so ztn sees only the existing
			// connections.
			ztn(ref databaseConnectionData, ref databaseConnections, dataFileName, embeddedData, delimitationType, useFieldNameFromFirstRecord, delimiter, nHeaderRecordNumber, pConnectionName);
			databaseConnections.Add(databaseConnectionData);
			RecordSetData recordSetData = new RecordSetData();
			recordSetData.Name = "DummyName";
			recordSetData.Primary = true;
			// The record set links to its connection by name, using whatever name ztn gave the
			// connection.
			recordSetData.Connection = databaseConnectionData.Name;
			SelectCommandData selectCommandData = new SelectCommandData();
			selectCommandData.Custom = false;
			selectCommandData.Command = "SELECT * FROM [DummyTable]";
			recordSetData.SelectCommand = selectCommandData;
			List<RecordSetData> recordSets = databaseSetupData.RecordSets;
			// When RecordSets is null the connection stays added but no record set refers to it.
			if (recordSets != null) {
				recordSets.Add(recordSetData);
			}
		}
	}

	/// <summary>
	/// A null document does nothing. Otherwise the document's current setup, or a new one if it has
	/// none, gets the added connection and is applied back to the document with true.
	/// </summary>
	internal static void zto(FormatDoc* pFormatDoc, ATL.cn* pConnectionName, ATL.cn* dataFileName, ATL.cn* embeddedData, int delimitationType, [MarshalAs(UnmanagedType.U1)] bool useFieldNameFromFirstRecord, ATL.cn* delimiter, int nHeaderRecordNumber) {
		DatabaseSetupData databaseSetupData = null;
		if (pFormatDoc != null) {
			databaseSetupData = GetDataSourceSetupFromFormatDoc(pFormatDoc);
			zto(ref databaseSetupData, pConnectionName, dataFileName, embeddedData, delimitationType, useFieldNameFromFirstRecord, delimiter, nHeaderRecordNumber);
			// These two calls run before the updated setup is stored back with ApplyDatabaseSetup.
			apir(pFormatDoc);
			apiq((DatabaseConnectionManagerBase*)GetDocumentDatabaseConnectionManager(pFormatDoc));
			ApplyDatabaseSetup(pFormatDoc, databaseSetupData, true);
		}
	}

	/// <summary>
	/// Fills dbConfigurationInfo from an XML configuration. apib runs on it first, even when the
	/// configuration is empty or fails to parse. A plain primary record set is passed to ztq only
	/// if its connection resolves.
	/// </summary>
	internal static void ztr(ATL.cn* databaseConfiguration, DbConfigurationInfo* dbConfigurationInfo) {
		apib(dbConfigurationInfo);
		if (!anpf((ATL.eu*)databaseConfiguration)) {
			DatabaseSetupData databaseSetupData = DbDataTransformer.XmlToDatabaseSetupData(new string(anjt((ATL.eu*)databaseConfiguration)));
			if (databaseSetupData != null) {
				List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
				if (databaseConnections != null) {
					RecordSetData primaryRecordSetData = databaseSetupData.GetPrimaryRecordSetData();
					// A multi record set goes down the other branch: apia is set to true, each
					// child whose connection resolves is passed to ztq, and RecordsPerItemData.Max
					// then goes to apie.
					Seagull.Data.XmlSerialization.MultiRecordSetData multiRecordSetData = primaryRecordSetData as MultiRecordSetData;
					if (multiRecordSetData == null) {
						if (primaryRecordSetData != null) {
							DatabaseErrorCode databaseErrorCode = 0;
							string errorMsg = "";
							DatabaseConnectionData databaseConnectionData = XmlSerializationUtility.GetDatabaseConnectionData(primaryRecordSetData.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
							if (databaseConnectionData != null) {
								ztq(primaryRecordSetData, databaseConnections, dbConfigurationInfo);
							}
						}
					}
					else {
						apia(dbConfigurationInfo, true);
						if (multiRecordSetData.RecordSets != null) {
							foreach (RecordSetData current in multiRecordSetData.RecordSets) {
								DatabaseErrorCode databaseErrorCode = 0;
								string errorMsg = "";
								DatabaseConnectionData databaseConnectionData = XmlSerializationUtility.GetDatabaseConnectionData(current.Connection, databaseConnections, out databaseErrorCode, out errorMsg);
								if (databaseConnectionData != null) {
									ztq(current, databaseConnections, dbConfigurationInfo);
								}
							}
							if (multiRecordSetData.RecordsPerItemData != null) {
								apie(dbConfigurationInfo, multiRecordSetData.RecordsPerItemData.Max);
							}
						}
					}
				}
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ztu(ATL.cn* recordSetName, Seagull.Data.XmlSerialization.DatabaseSetupData databaseSetupData) {
		if (databaseSetupData == null) {
			return false;
		}
		else {
			Seagull.Data.XmlSerialization.RecordSetData recordSetData = null;
			DatabaseConnectionData databaseConnectionData = null;
			HelperGetRecordSetDataAndConnectionData(databaseSetupData, recordSetName, ConnectionType.Automatic, ref recordSetData, ref databaseConnectionData, true);
			if (databaseConnectionData == null) {
				return false;
			}
			else if (databaseConnectionData.Type != ConnectionType.TextFile) {
				return false;
			}
			else {
				TextFileDbConnectionStringBuilder textFileDbConnectionStringBuilder = new TextFileDbConnectionStringBuilder(databaseConnectionData.ConnectionString);
				return textFileDbConnectionStringBuilder.UsingLocalizableFieldNames;
			}
		}
	}

	/// <summary>
	/// Rewrites generated field names in the record set's select command into a wildcard form,
	/// swapping the name prefix for "__field__". The prefix defaults to "Field ". It is instead
	/// taken from the first known schema field's column name when that list has entries.
	/// </summary>
	internal static void ConvertSelectCommandToWildcard(DatabaseSetupData databaseSetupData, RecordSetData recordSetData) {
		if (databaseSetupData != null && recordSetData != null) {
			List<DatabaseConnectionData> databaseConnections = databaseSetupData.DatabaseConnections;
			DatabaseErrorCode databaseErrorCode = 0;
			string errorMsg = "";
			DatabaseInterface databaseInterface = DatabaseInterfaceFactory.CreateDatabaseInterface(XmlSerializationUtility.GetDatabaseConnectionData(recordSetData.Connection, databaseConnections, out databaseErrorCode, out errorMsg), recordSetData, false);
			if (databaseInterface != null) {
				string fieldEndQuoteChar = databaseInterface.FieldEndQuoteChar;
				string fieldStartQuoteChar = databaseInterface.FieldStartQuoteChar;
				string namePrefix = "Field ";
				if (recordSetData.LastKnownSchemaFieldList != null && recordSetData.LastKnownSchemaFieldList.Count != 0) {
					namePrefix = LocalizationUtility.ExtractLocalizedNamePrefix(DatabaseParser.ParseBracketedFieldName(recordSetData.LastKnownSchemaFieldList[0].Name).ColumnName);
					// A prefix that is already "__field__" means the command is in wildcard form,
					// so it is left alone.
					if (namePrefix == "__field__") {
						return;
					}
				}
				if (recordSetData.SelectCommand.Command != null) {
					string text2 = Regex.Escape(fieldEndQuoteChar);
					string text3 = "[0-9]+";
					string text4 = string.Concat(new string[]
					{
						Regex.Escape(fieldStartQuoteChar),
						namePrefix,
						text3,
						text2
					});
					// A match is the start quote, the prefix, one or more digits and the end
					// quote, followed by a space, a comma or the end of the command.
					string pattern = string.Concat(new string[]
					{
						text4,
						"[ ,]|",
						text4,
						"$"
					});
					string replacement = recordSetData.SelectCommand.Command;
					// Each pass searches again from the start, and a replaced name no longer
					// carries the prefix. The +1 skips the start quote, so this relies on that
					// quote being a single character. With quotes [ and ], "SELECT [Field 1],
					// [Field 2] FROM t" becomes "SELECT [__field__1], [__field__2] FROM t".
					for (Match match = Regex.Match(replacement, pattern); match.Success; match = Regex.Match(replacement, pattern)) {
						replacement = replacement.Remove(match.Index + 1, namePrefix.Length);
						replacement = replacement.Insert(match.Index + 1, "__field__");
					}
					recordSetData.SelectCommand.Command = replacement;
				}
			}
		}
	}

	internal static IRecordSetBridge* ztw(FormatDoc* pFormatDoc, DbRecordSetOptions* dbRecordSetOptions, ATL.cn* databaseConfiguration, OrderedMapStringToPtr* pActiveVariablesMap) {
		// A raw 56-byte block is allocated and initialized by aavf, and the pointer is returned as
		// an IRecordSetBridge. If the allocation returned null, the result is null.
		RecordSetBridge* ptr = (RecordSetBridge*)@new(56ul);
		RecordSetBridge* result;
		try {
			if (ptr != null) {
				result = aavf(ptr, pFormatDoc, dbRecordSetOptions, databaseConfiguration, pActiveVariablesMap);
			}
			else {
				result = null;
			}
		}
		catch {
			delete((void*)ptr, 56ul);
			throw;
		}
		return (IRecordSetBridge*)result;
	}

	/// <summary>
	/// Returns an integer code for the named record set's connection type. The result is 0 when
	/// there is no document, no setup or no connection, or when the type has no case. Some pairs
	/// share a code: OleDb and UDL give 3, the Access pair 5 and the Excel pair 6.
	/// </summary>
	internal static int ztx(FormatDoc* pFormatDoc, ATL.cn* recordSetName) {
		if (pFormatDoc == null) {
			return 0;
		}
		DatabaseConnectionManagerBase* databaseConnectionManager = GetOwningConnectionManager(recordSetName, pFormatDoc);
		DatabaseSetupData databaseSetupData;
		if (databaseConnectionManager == null) {
			databaseSetupData = null;
		}
		else {
			databaseSetupData = GetDatabaseSetupData(GetDataSourceSetup(databaseConnectionManager));
		}
		if (databaseSetupData == null) {
			return 0;
		}
		Seagull.Data.XmlSerialization.RecordSetData recordSetData = null;
		DatabaseConnectionData databaseConnectionData = null;
		if (!HelperGetRecordSetDataAndConnectionData(databaseSetupData, recordSetName, ConnectionType.Automatic, ref recordSetData, ref databaseConnectionData, true)) {
			return 0;
		}
		// A true return from the helper guarantees databaseConnectionData is non-null here, so
		// reading its Type is safe.
		switch (databaseConnectionData.Type) {
		case ConnectionType.Odbc:
			return 1;
		case ConnectionType.SapMaestro:
			return 2;
		case ConnectionType.OleDb:
		case ConnectionType.UDL:
			return 3;
		case ConnectionType.SqlServer:
			return 4;
		case ConnectionType.Access:
		case ConnectionType.Access2007:
			return 5;
		case ConnectionType.Excel:
		case ConnectionType.Excel2007:
			return 6;
		case ConnectionType.Informix:
			return 7;
		case ConnectionType.Oracle:
			return 8;
		case ConnectionType.OracleNative:
			return 9;
		case ConnectionType.MySql:
			return 10;
		case ConnectionType.Firebird:
			return 11;
		case ConnectionType.DB2:
			return 12;
		case ConnectionType.PostgreSQL:
			return 13;
		case ConnectionType.Xml:
			return 14;
		case ConnectionType.MariaDB:
			return 15;
		case ConnectionType.DataBuilder:
			return 16;
		case ConnectionType.Json:
			return 17;
		case ConnectionType.MongoDB:
			return 18;
		case ConnectionType.Neo4j:
			return 19;
		case ConnectionType.FileMaker:
			return 20;
		case ConnectionType.SapHana:
			return 21;
		default:
			return 0;
		}
	}

}
