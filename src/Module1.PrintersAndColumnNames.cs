/*
 * Bridges native callers to managed printing, scale, library, licensing and database-setup
 * helpers. Most methods turn null-terminated UTF-16 char pointers or native string wrappers into
 * .NET strings, forward them to one managed call, and return bools marshalled as a single byte.
 * Process-wide state is kept in two places: the raw pointer stored in drd, and the WPF Application
 * whose shutdown mode is set up by SetExplicitShutdownMode and ended by ShutdownApplication. The
 * database methods rewrite setup data in place. They rename headerless text-file columns to
 * numbered names with aliases, requote last-known-schema names, and inspect or clear parsed SQL
 * filter components.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows;

using BarTender.Managed;
using BarTender.Managed.ConditionalPrinting;
using BarTender.Managed.Libraries;

using Seagull.Data;
using Seagull.Data.Core;
using Seagull.Data.Databases;
using Seagull.Data.TextFileClient;
using Seagull.Data.XmlSerialization;
using Seagull.Forms.Controls;
using Seagull.Framework.Extensions;
using Seagull.Framework.Utility;
using Seagull.License;
using Seagull.PrinterSetup;
using Seagull.PrinterSetup.PrinterSettingsConfiguration;
using Seagull.Scales;
using Seagull.Scales.Configuration;

using Application = System.Windows.Application;

internal partial class Module1
{
	internal static unsafe void StartPrintJobMonitor(long originalPrintId, _GUID printJobGuid, char *printerName, char *realPrinterName, char *hostName, char *portName, char *modelName, char *printerComment, int spoolerId, _GUID formatGuid, char *formatPath, uint formatChecksum, char *dataServicesXml, [MarshalAs(UnmanagedType.U1)] bool bPrintToFile, char *printToFileFilename, [MarshalAs(UnmanagedType.U1)] bool bSendFormat)
	{
		// Pure pass-through: every pointer is handed on unchanged, so the strings only need to
		// stay valid for as long as the callee reads them.
		SMsgDataServices.StartPrintJobMonitor(originalPrintId, printJobGuid, printerName, realPrinterName, hostName, portName, modelName, printerComment, spoolerId, formatGuid, formatPath, formatChecksum, dataServicesXml, bPrintToFile, printToFileFilename, bSendFormat);
	}

	internal static unsafe void StartPerformancePublishing()
	{
		// A null pointer from znb makes this call a no-op, and the stop and size methods below
		// behave the same way.
		PerformancePublisher* publisher = znb();
		if (publisher != null)
		{
			aebs(publisher);
		}
	}

	internal static unsafe void StopPerformancePublishing()
	{
		PerformancePublisher* publisher = znb();
		if (publisher != null)
		{
			aebt(publisher);
		}
	}

	internal static unsafe void PublishPerformanceSize(int nSize)
	{
		PerformancePublisher* publisher = znb();
		if (publisher != null)
		{
			aebu(publisher, nSize);
		}
	}

	internal static unsafe void InitializeBartenderData(char* btwprnFileName, char* printerSettingsFileName)
	{
		// new string(char*) reads up to the first null character, so both file names must be
		// null-terminated.
		BartenderData.Initialize(new string(btwprnFileName), new string(printerSettingsFileName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsThermalPrinter(char* printerName, char* modelName)
	{
		// Every printer-capability query below follows the same pattern: copy the pointers into
		// strings and return the lookup result unchanged.
		return PrintingFeaturesDatabase.IsThermalPrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCDPrinter(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IsCDPrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPagePrinter(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IsPagePrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRollPrinter(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IsRollPrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCardPrinter(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IsCardPrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCopyIncapablePrinter(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IsCopyIncapablePrinter(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEPDIPrinterModel(char* modelName)
	{
		return PrintingFeaturesDatabase.IsEPDIPrinterModel(new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ForceUseLeadTools(char* modelName)
	{
		return PrintingFeaturesDatabase.ForceUseLeadTools(new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IgnoreReportedPageSizes(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.IgnoreReportedPageSizes(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NewDeviceContextNeeded(char* printerName, char* modelName)
	{
		return PrintingFeaturesDatabase.NewDeviceContextNeeded(new string(printerName), new string(modelName));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetDotSizeNeedsResIndex(char* modelName)
	{
		return PrintingFeaturesDatabase.GetDotSizeNeedsResIndex(new string(modelName));
	}

	internal static unsafe int GetVerifierInstanceID(char* printerName)
	{
		return PrintingFeaturesDatabase.GetVerifierInstanceID(new string(printerName));
	}

	internal static void ReloadPrintingFeaturesDatabase()
	{
		// Reloads the capability data, so later queries above can return different answers than
		// earlier ones.
		PrintingFeaturesDatabase.Reload();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShowScaleSetupDialog(HWND__* parent, ATL.cn* selectedScaleName)
	{
		// The help path is initialised before the dialog is shown, so help requests made from
		// inside the dialog can be resolved.
		Seagull.Scales.Configuration.HelpUtility.InitializeHelpPath(Seagull.Framework.Utility.HelpUtility.HelpPath);
		return ScaleSupport.ShowScaleSetupDialog(parent, selectedScaleName);
	}

	internal static unsafe void SetScalesDepotFileLocation(char* scalesDepotFileLocation)
	{
		ScaleSupport.SetScalesDepotFileLocation(scalesDepotFileLocation);
	}

	internal static unsafe void SetScaleModelsDepotFileLocation(char* scaleModelsDepotFileLocation)
	{
		ScaleSupport.SetScaleModelsDepotFileLocation(scaleModelsDepotFileLocation);
	}

	internal static unsafe void GetDefaultScaleControlXmlData(ATL.cn* sXmlData)
	{
		ScaleSupport.GetDefaultControlXmlData(sXmlData);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AutoSelectScale(ATL.cn* sXmlData)
	{
		return ScaleSupport.AutoSelectScale(sXmlData);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetScaleProperties(ScaleControlData* pScaleControlData)
	{
		// These three outputs are only placeholders for the ref parameters; the properties they
		// receive are discarded, and only the success flag reaches the caller.
		ScaleDefinition scaleDefinition = null;
		ScaleModel scaleModel = null;
		IScale scale = null;
		// A null control-data pointer returns false before any dereference.
		if (pScaleControlData == null)
		{
			return false;
		}
		// The scale name is the only setting used; it is read from the serialized settings string
		// that aoyx returns for the control data.
		string scaleName = ScaleSettings.Deserialize(new string(aoyx(pScaleControlData))).ScaleName;
		scaleDefinition = null;
		scaleModel = null;
		scale = null;
		return ScaleSupport.GetScaleProperties(scaleName, ref scaleDefinition, ref scaleModel, ref scale);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFaceDetectionEnabled(ATL.cn* sXmlData)
	{
		// Deserialization is attempted only when anpf reports false for the string. Face detection
		// is off when that check is true or when deserialization yields null.
		if (!anpf((ATL.eu*)sXmlData))
		{
			ImageCaptureSettings imageCaptureSettings = ImageCaptureSettings.Deserialize(new string((char*)anjt((ATL.eu*)sXmlData)));
			if (imageCaptureSettings != null)
			{
				return imageCaptureSettings.EnableFaceDetection;
			}
		}
		return false;
	}

	internal static unsafe void ProcessPrintConditionFields(void* fields)
	{
		IntPtr intPtr = new IntPtr(fields);
		// The pointer must come from a GCHandle that targets a List<PrintConditionField>; any
		// other target makes the cast throw. The handle is not freed here, so it stays owned by
		// the caller.
		GCHandle gCHandle = GCHandle.FromIntPtr(intPtr);
		zkj((List<PrintConditionField>)gCHandle.Target, 0L, false);
	}

	internal static unsafe void InitializeFeatureCheckingForm(FeatureCheckingForm form)
	{
		// Wraps the native function at dvn as a managed delegate, which the form then calls to
		// show its unlicensed-feature warning.
		Delegate @delegate = Marshal.GetDelegateForFunctionPointer(new IntPtr((void*)dvn), typeof(DelegateShowUnlicensedFeatureWarning));
		form.ShowUnlicensedFeatureWarningCallback = (DelegateShowUnlicensedFeatureWarning)@delegate;
		form.UnlicensedFeatureWarningButtons = 6u;
	}

	internal static Type GetTypeFromDbType(DbType type)
	{
		// Maps a DbType to the CLR type used for its values. Currency widens to double, and all
		// four date kinds, including DateTimeOffset, map to DateTime. Any unlisted kind falls back
		// to string; for example, DbType.Guid yields typeof(string).
		switch (type)
		{
		case DbType.Byte:
			return typeof(byte);
		case DbType.Boolean:
			return typeof(bool);
		case DbType.Currency:
		case DbType.Double:
			return typeof(double);
		case DbType.Date:
		case DbType.DateTime:
		case DbType.DateTime2:
		case DbType.DateTimeOffset:
			return typeof(DateTime);
		case DbType.Decimal:
			return typeof(decimal);
		case DbType.Int16:
			return typeof(short);
		case DbType.Int32:
			return typeof(int);
		case DbType.Int64:
			return typeof(long);
		case DbType.SByte:
			return typeof(sbyte);
		case DbType.Single:
			return typeof(float);
		case DbType.Time:
			return typeof(TimeSpan);
		case DbType.UInt16:
			return typeof(ushort);
		case DbType.UInt32:
			return typeof(uint);
		case DbType.UInt64:
			return typeof(ulong);
		default:
			return typeof(string);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPropertyTypeChangeSupported(ATL.cn* conditionString, char* fieldName, int formatDataType)
	{
		string conditionText = null;
		// When anpf reports true for the condition there is nothing to check, so the change is
		// allowed.
		if (anpf((ATL.eu*)conditionString))
		{
			return true;
		}
		conditionText = new string((char*)anjt((ATL.eu*)conditionString));
		int fieldType;
		// Translates the format's data type code into the conditional-printing FieldType value.
		// For example, formatDataType 3 or 4 becomes 1, and 7 or 8 becomes 3. Unlisted codes,
		// including 0 and 5, become 0.
		switch (formatDataType)
		{
		default:
			fieldType = 0;
			break;
		case 1:
			fieldType = 2;
			break;
		case 3:
		case 4:
			fieldType = 1;
			break;
		case 7:
		case 8:
			fieldType = 3;
			break;
		case 2:
			fieldType = 4;
			break;
		}
		// conditionText is passed by ref, so the callee may rewrite it; the rewritten text is not
		// returned to the caller.
		return ConditionalPrintingSupport.IsPropertyTypeChangeSupported(ref conditionText, new string(fieldName), (FieldType)fieldType);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPrinterMarkedAsPreventUsage(ATL.cn* printerName)
	{
		return PrintingFeaturesDatabase.IsPrinterMarkedAsPreventUsage(new string((char*)anjt((ATL.eu*)printerName)));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLoggedOnAcrossNetwork()
	{
		return WindowsIdentity.GetCurrent().IsLoggedOnAcrossNetwork();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPrinterFailover(ATL.cn* printerName)
	{
		// No printer settings are supplied, so the failover check relies on the printer name
		// alone.
		return PrinterRedirectionUtility.IsPrinterFailover(new string((char*)anjt((ATL.eu*)printerName)), (PrinterSettings)null);
	}

	internal static unsafe void StartWatchingPrinterSettingsRegistry()
	{
		// The address of dvo is handed to the registry watcher as a raw IntPtr;
		// StopWatchingPrinterSettingsRegistry ends the watch.
		IntPtr value = new IntPtr((void*)dvo);
		DefaultPrinterSetupUtility.StartWatchingPrinterSettingsRegistry(value);
	}

	internal static void StopWatchingPrinterSettingsRegistry()
	{
		DefaultPrinterSetupUtility.StopWatchingPrinterSettingsRegistry();
	}

	internal static void SetExplicitShutdownMode()
	{
		// Constructing the Application makes it Application.Current, and WPF allows only one per
		// AppDomain, so a second call throws. With OnExplicitShutdown the application keeps
		// running until ShutdownApplication calls Shutdown.
		new Application().ShutdownMode = ShutdownMode.OnExplicitShutdown;
	}

	internal static void ShutdownApplication()
	{
		// The null check makes this a no-op when SetExplicitShutdownMode never ran.
		if (Application.Current != null)
		{
			Application.Current.Shutdown();
		}
	}

	internal static unsafe void SetMainWindowCallbackObject(void* callbackObject)
	{
		// Only the raw pointer is stored; this class neither copies the object nor frees it.
		drd = callbackObject;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsRightToLeftCharacters(char* str)
	{
		// Matches any character in the Arabic or Hebrew Unicode blocks. For example, "abc" returns
		// false, while a string with one Hebrew letter returns true. A new Regex is built on every
		// call.
		return new Regex("\\p{IsArabic}|\\p{IsHebrew}").IsMatch(new string(str));
	}

	internal static unsafe Library CreateLibrary(LibraryInfo* libraryInfo)
	{
		Library library = new Library();
		library.Path = new string((char*)anjt((ATL.eu*)anke(libraryInfo)));
		library.Name = new string((char*)anjt((ATL.eu*)ankf(libraryInfo)));
		LibraryType type;
		// Only the internet type maps to Internet; every other native value, known or not, yields
		// a Normal library.
		switch (ankg(libraryInfo))
		{
			case LibraryInfo.LibraryType.LIBRARYTYPE_NORMAL:
				type = LibraryType.Normal;
				break;
			case LibraryInfo.LibraryType.LIBRARYTYPE_INTERNET:
				type = LibraryType.Internet;
				break;
			default:
				type = LibraryType.Normal;
				break;
		}
		library.Type = type;
		return library;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLibraryEditable(LibraryInfo* library)
	{
		return LibrarySupport.IsLibraryEditable(CreateLibrary(library));
	}

	internal static unsafe void DeleteXmlString(std.qp* d)
	{
		// The first eight bytes at d hold the SXmlString address, and zero means nothing to
		// release.
		ulong address = (ulong)(*(long*)d);
		if (address != 0)
		{
			SXmlString* ptr = (SXmlString*)address;
			// aozv runs on the object before its memory is handed to delete.
			aozv(ptr);
			delete(ptr, 240uL);
		}
	}

	internal static unsafe void ReleaseMarshalContext(msclr.interop.details.qq* d)
	{
		anjn(*(long*)d);
	}

	internal static unsafe void delete(void* pointer, void* placement, ab.__clr_placement_new_t tag)
	{
	}

	internal static void ConvertColumnNames(DatabaseSetupData databaseSetupData, ClrDatabaseConversionSupport.ColumnNameType type)
	{
		// A null setup or a null record-set list leaves the data untouched; otherwise each record
		// set is converted through zoo with the same target type.
		if (databaseSetupData != null && databaseSetupData.RecordSets != null)
		{
			foreach (RecordSetData recordSet in databaseSetupData.RecordSets)
			{
				zoo(databaseSetupData, recordSet, type);
			}
        }
	}

	/// <summary>
	/// Builds new FieldData instances that carry only these six properties; any other property
	/// keeps the value a new FieldData starts with. A null list returns null, and an empty list
	/// returns a new empty list.
	/// </summary>
	internal static List<FieldData> CopyFieldDataList(List<FieldData> oldList)
	{
		if (oldList == null)
		{
			return null;
		}
		List<FieldData> list = new List<FieldData>();
		foreach (FieldData old in oldList)
		{
			FieldData fieldData = new FieldData();
			fieldData.Name = old.Name;
			fieldData.Type = old.Type;
			fieldData.XmlRepeatingRule = old.XmlRepeatingRule;
			fieldData.RepeatingRule = old.RepeatingRule;
			fieldData.SAPIDocConcatenation = old.SAPIDocConcatenation;
			fieldData.SAPIDocSelectionRule = old.SAPIDocSelectionRule;
			list.Add(fieldData);
		}
		return list;
	}

	internal static string FindCDataFieldName(DatabaseInterface tempCDataDatabaseInterface, DbConnection tempCDataConnection, FieldName originalFieldName, List<string> tablesInUse, Dictionary<string, List<string>> tableFieldNamesDictionary)
	{
		List<string> columns = null;
		List<string> columnsWithNoConstraint = null;
		string fieldType = null;
		List<string> columns2 = null;
		List<string> columnsWithNoConstraint2 = null;
		string fieldType2 = null;
		// Every required input is checked first; any missing one yields string.Empty, which is
		// also the not-found result.
		if (tempCDataDatabaseInterface == null || tempCDataConnection == null || tablesInUse == null || tableFieldNamesDictionary == null || originalFieldName == null || string.IsNullOrEmpty(originalFieldName.ColumnName))
		{
			return string.Empty;
		}
		// The OLE DB style column name is converted once, and that converted form is what gets
		// searched for in the column lists.
		string text = ExcelCDataUtility.ConvertOleDbFieldNameToCDataFormat(originalFieldName.ColumnName);
		if (!string.IsNullOrEmpty(originalFieldName.TableName))
		{
			// tableFieldNamesDictionary is a cache shared across calls, keyed by table name.
			// Columns are fetched only for tables not yet cached.
			if (!tableFieldNamesDictionary.ContainsKey(originalFieldName.TableName))
			{
				columns = null;
				columnsWithNoConstraint = null;
				fieldType = null;
				tempCDataDatabaseInterface.GetColumnNames(tempCDataConnection, originalFieldName.TableName, out columns, out columnsWithNoConstraint, out fieldType);
				// The column list is cached only when the third output of GetColumnNames is null
				// or empty. Otherwise the table stays uncached, is fetched again on the next call,
				// and cannot match on this one.
				if (string.IsNullOrEmpty(fieldType))
				{
					tableFieldNamesDictionary[originalFieldName.TableName] = columns;
				}
			}
			if (tableFieldNamesDictionary.ContainsKey(originalFieldName.TableName) && tableFieldNamesDictionary[originalFieldName.TableName].Contains(text))
			{
				return text;
			}
		}
		else
		{
			// Without a table name, every table in use is loaded into the cache first. The second
			// loop then returns the converted name if any of them lists it, so tables are checked
			// in tablesInUse order.
			foreach (string item in tablesInUse)
			{
				if (!tableFieldNamesDictionary.ContainsKey(item))
				{
					columns2 = null;
					columnsWithNoConstraint2 = null;
					fieldType2 = null;
					tempCDataDatabaseInterface.GetColumnNames(tempCDataConnection, item, out columns2, out columnsWithNoConstraint2, out fieldType2);
					if (string.IsNullOrEmpty(fieldType2))
					{
						tableFieldNamesDictionary[item] = columns2;
					}
				}
			}
			foreach (string item2 in tablesInUse)
			{
				if (tableFieldNamesDictionary.ContainsKey(item2) && tableFieldNamesDictionary[item2].Contains(text))
				{
					return text;
				}
			}
		}
		return string.Empty;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ContainsUnsupportedOpenBrace(SqlParserComponents parserComponents)
	{
		if (parserComponents != null)
		{
			// Each OpenBrace may consist only of '(' characters; any other character makes the
			// result true. For example, "((" passes, and an empty string passes. A null component
			// set also returns true.
			foreach (QueryDataInfo query in parserComponents.Queries)
			{
				string openBrace = query.OpenBrace;
				for (int i = 0; i < openBrace.Length; i++)
				{
					if (openBrace[i] != '(')
					{
						return true;
					}
				}
			}
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasValuelessOperator(SqlParserComponents parserComponents)
	{
		if (parserComponents == null)
		{
			return false;
		}
		if (parserComponents.Queries == null)
		{
			return false;
		}
		foreach (QueryDataInfo query in parserComponents.Queries)
		{
			// These eight operators are the ones this check treats as needing no comparison value;
			// any query using one of them makes the result true.
			if (query.Operator == DbOperator.IsNotNull || query.Operator == DbOperator.IsNull || query.Operator == DbOperator.IsEmpty || query.Operator == DbOperator.IsNotEmpty || query.Operator == DbOperator.IsGreaterThanFieldValue || query.Operator == DbOperator.IsGreaterThanOrEqualToFieldValue || query.Operator == DbOperator.IsTrue || query.Operator == DbOperator.IsFalse)
			{
				return true;
			}
		}
		return false;
	}

	internal static void ClearQueriesIfFieldUsed(SqlParserComponents parserComponents, FieldName fieldName)
	{
		// If any query refers to fieldName, all queries are cleared, not just the matching one.
		// The break ends the enumeration right after Clear, so the emptied collection is not
		// enumerated further.
		foreach (QueryDataInfo query in parserComponents.Queries)
		{
			if (query.FieldName.CompareAvailable(fieldName))
			{
				parserComponents.Queries.Clear();
				break;
			}
		}
	}

	internal static void ConvertToLocalizableColumnNames(RecordSetData recordSetData, DatabaseConnectionData databaseConnectionData)
	{
		// Only headerless text-file connections with a non-empty last-known schema are converted;
		// every other case leaves the record set as it is.
		if (databaseConnectionData.Type != ConnectionType.TextFile || new TextFileDbConnectionStringBuilder(databaseConnectionData.ConnectionString).FirstRecordIsHeader || recordSetData.LastKnownSchemaFieldList == null || recordSetData.LastKnownSchemaFieldList.Count == 0)
		{
			return;
		}
		string sharedPrefix = null;
		int nextPosition = 1;
		bool alreadyLocalizable = true;
		// The schema already counts as localizable when every column has a numeric suffix that
		// counts up from 1 and all columns share one name prefix. For example, suffixes 1, 2, 3
		// pass, while 1, 3 or a change of prefix forces a rewrite of every column.
		foreach (FieldData lastKnownSchemaField in recordSetData.LastKnownSchemaFieldList)
		{
			FieldName fieldName = DatabaseParser.ParseBracketedFieldName(lastKnownSchemaField.Name);
			string numericSuffix = LocalizationUtility.ExtractNumericSuffix(fieldName.ColumnName);
			if (string.IsNullOrWhiteSpace(numericSuffix))
			{
				alreadyLocalizable = false;
				break;
			}
			// A suffix that fails to parse leaves parsedPosition at 0, which never equals the expected
			// position, so it also forces a rewrite.
			int.TryParse(numericSuffix, out var parsedPosition);
			int expectedPosition = nextPosition;
			nextPosition++;
			if (parsedPosition != expectedPosition)
			{
				alreadyLocalizable = false;
				break;
			}
			string namePrefix = LocalizationUtility.ExtractLocalizedNamePrefix(fieldName.ColumnName);
			if (sharedPrefix == null)
			{
				sharedPrefix = namePrefix;
			}
			else if (sharedPrefix != namePrefix)
			{
				alreadyLocalizable = false;
				break;
			}
		}
		if (alreadyLocalizable)
		{
			return;
		}
		// Column i is renamed to the localizable name for position i + 1. An alias is kept or
		// created so that the old column name still resolves to the new column.
		for (int i = 0; i < recordSetData.LastKnownSchemaFieldList.Count; i++)
		{
			FieldName oldFieldName = DatabaseParser.ParseBracketedFieldName(recordSetData.LastKnownSchemaFieldList[i].Name);
			FieldName newFieldName = oldFieldName.ShallowCopy();
			newFieldName.ColumnName = FieldName.GenerateLocalizableColumnName(i + 1);
			AliasData matchingAlias = null;
			FieldName target = null;
			if (recordSetData.AliasList == null)
			{
				recordSetData.AliasList = new List<AliasData>();
			}
			else
			{
				// An existing ExpressionOutput alias that targets the old table and column is
				// reused. target keeps the parse of that alias because the loop breaks right after
				// the match.
				foreach (AliasData alias in recordSetData.AliasList)
				{
					if (alias.Type == AliasType.ExpressionOutput && DatabaseParser.ParseFieldName(alias.Target, "[", "]", out target) && oldFieldName.ColumnName == target.ColumnName && oldFieldName.TableName == target.TableName)
					{
						matchingAlias = alias;
						break;
					}
				}
			}
			if (matchingAlias != null)
			{
				target.ColumnName = newFieldName.ColumnName;
				matchingAlias.Target = target.FullyQualifiedWithQuotesEscaped;
			}
			else
			{
				// Without a matching alias, a new alias maps the old column name to the new fully
				// qualified column.
				AliasData item = new AliasData
				{
					Name = oldFieldName.ColumnName,
					Type = AliasType.ExpressionOutput,
					Target = newFieldName.FullyQualifiedWithQuotesEscaped
				};
				recordSetData.AliasList.Add(item);
			}
			// The schema entry is renamed in bracket-quoted form, built from the new column's
			// displayable name.
			FieldName bracketedFieldName = new FieldName(newFieldName.RecordSetName, newFieldName.TableName, newFieldName.DisplayableColumnName, '[', ']');
			recordSetData.LastKnownSchemaFieldList[i].Name = bracketedFieldName.FullyQualifiedWithQuotesEscaped;
		}
	}

	internal static unsafe void DestroyPtrList(ra* d)
	{
		anvg((CPtrList*)d);
	}

	internal static unsafe void DestroyPtrList(rb* d)
	{
		anvg((CPtrList*)d);
	}

	internal static void ConvertLastKnownSchemaQuotes(List<DatabaseConnectionData> databaseConnections, List<RecordSetData> recordSets, ClrDatabaseConversionSupport.LastKnownSchemaQuoteType type)
	{
		foreach (RecordSetData recordSet in recordSets)
		{
			// Multi record sets are handled by recursion, so nested record sets are converted with
			// the same connections and direction.
			if (recordSet is MultiRecordSetData multiRecordSetData)
			{
				ConvertLastKnownSchemaQuotes(databaseConnections, multiRecordSetData.RecordSets, type);
			}
			else
			{
				if (recordSet.LastKnownSchemaFieldList == null)
				{
					continue;
				}
				DatabaseConnectionData databaseConnectionData = zsc(recordSet, databaseConnections);
				if (databaseConnectionData == null)
				{
					break;
				}
				DatabaseInterface databaseInterface = DatabaseInterfaceFactory.CreateDatabaseInterface(databaseConnectionData, recordSet, false);
				// When a database interface cannot be created cleanly, the cached schema is
				// dropped instead of converted.
				if (databaseInterface.HasError)
				{
					recordSet.LastKnownSchemaFieldList = null;
				}
				else
				{
					string targetStartQuote;
					string targetEndQuote;
					string sourceStartQuote;
					string sourceEndQuote;
					// UnQualified converts from the database's own quote characters to brackets;
					// any other type converts from brackets to the database's quotes. For example,
					// with a double-quote interface, UnQualified rewrites double-quoted names into
					// bracketed ones.
					if (type == ClrDatabaseConversionSupport.LastKnownSchemaQuoteType.UnQualified)
					{
						targetStartQuote = "[";
						targetEndQuote = "]";
						sourceStartQuote = databaseInterface.FieldStartQuoteChar;
						sourceEndQuote = databaseInterface.FieldEndQuoteChar;
					}
					else
					{
						targetStartQuote = databaseInterface.FieldStartQuoteChar;
						targetEndQuote = databaseInterface.FieldEndQuoteChar;
						sourceStartQuote = "[";
						sourceEndQuote = "]";
					}
					// When both quote pairs are the same there is nothing to rewrite, so the
					// record set is skipped.
					if (targetStartQuote == sourceStartQuote && targetEndQuote == sourceEndQuote)
					{
						continue;
					}
					foreach (FieldData lastKnownSchemaField in recordSet.LastKnownSchemaFieldList)
					{
						FieldName fieldName = DatabaseParser.ParseFieldName(lastKnownSchemaField.Name, sourceStartQuote, sourceEndQuote);
						// Names that do not parse with the source quotes are left unchanged.
						if (fieldName != null)
						{
							fieldName.FieldStartQuoteChar = targetStartQuote;
							fieldName.FieldEndQuoteChar = targetEndQuote;
							lastKnownSchemaField.Name = fieldName.FullyQualifiedWithQuotesEscaped;
						}
					}
				}
			}
		}
	}

	internal static List<JoinData> GetJoins(MultiRecordSetData multiRecordSetData)
	{
		List<JoinData> list = new List<JoinData>();
		// The single Join takes precedence, and Joins is used only when it is null. The result is
		// never null and is empty when neither is set.
		if (multiRecordSetData.Join != null)
		{
			list.Add(multiRecordSetData.Join);
		}
		else if (multiRecordSetData.Joins != null)
		{
			list.AddRange(multiRecordSetData.Joins);
		}
		return list;
	}
}
