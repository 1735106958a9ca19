/*
 * Lets native host code reach managed objects and services. Several groups of GCHandle stubs let a
 * native struct hold a managed object (a text file reader, a delegate, a licensing client, or any
 * object) in its first 64-bit slot: Alloc stores a new handle there, Set and Get replace or read
 * its target, and Free releases it and zeroes the slot. The dialog helpers copy values from native
 * structures into managed forms and write results back only on OK. The name helpers convert field
 * names, join conditions, select commands and alias lists between localized and wildcard forms,
 * and the batch-print conversion runs them in a fixed order. The remaining members wrap licensing
 * checks, printer utility calls and native allocation and cleanup routines.
 */
#pragma warning disable 0109

using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows;
using BarTender.Managed;
using System.Drawing;
using Seagull.Data.TextFileClient;
using System.Data.Common;
using Seagull.Data.Core;
using Seagull.Data.XmlSerialization;
using Seagull.Framework.Utility;
using Seagull.Data.Configuration;
using Seagull.Forms;
using System.Windows.Media;
using System.Windows.Forms;
using Seagull.Services.Licensing;
using System.ServiceModel;
using Seagull.Services.Licensing.Contracts;
using BarTender.Managed.Forms;
using Seagull.Printing.PrintRouter.Client;
using BarTender;
using Point = System.Drawing.Point;

internal partial class Module1
{
#pragma warning restore 0109

	#region Marshalling Stubs
	/// <summary>
	/// Reads the 64-bit value at the start of the root as a GCHandle and returns its target cast to
	/// the reader type; a zero slot (after Free, or never allocated) makes the handle conversion
	/// throw.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe TextFileDbDataReader GetTextFileDbDataReader(TextFileDbDataReaderRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (TextFileDbDataReader)handle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle rather than allocating a new one, so the value
	/// stored in the native slot stays the same; returns the same root so calls can be chained.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe TextFileDbDataReaderRoot* SetTextFileDbDataReader(TextFileDbDataReaderRoot* root, TextFileDbDataReader target)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	/// <summary>
	/// Releases the handle and zeroes the slot, so any later Get or Set on this root throws instead
	/// of using a freed handle.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeTextFileDbDataReaderHandle(TextFileDbDataReaderRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)root = 0L;
	}

	/// <summary>
	/// Reads the delegate held by the root's handle; the read is the same as in
	/// GetDatabaseConfigurationDelegateTarget below.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe DatabaseConfigurationProxy.delegate_proxy_type GetDatabaseConfigurationDelegate(DatabaseConfigurationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (DatabaseConfigurationProxy.delegate_proxy_type)handle.Target;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe DatabaseConfigurationProxy.delegate_proxy_type GetDatabaseConfigurationDelegateTarget(DatabaseConfigurationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (DatabaseConfigurationProxy.delegate_proxy_type)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void FreeDatabaseConfigurationDelegateHandle(DatabaseConfigurationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)root = 0L;
	}
	#endregion

	/// <summary>
	/// Returns true only when the user accepts the dialog, after copying the edited settings back
	/// into the native structure; a null parent or a cancel returns false and leaves the structure
	/// as it was.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool show_duplicate_objects_dialog(HWND__* parent, DuplicateObjectsData* duplicateObjectsData, [MarshalAs(UnmanagedType.U1)] bool isFrontBackDesign, [MarshalAs(UnmanagedType.U1)] bool isDuplicatingFromBack, [MarshalAs(UnmanagedType.U1)] bool isPageTemplate)
	{
		if (parent == null)
			return false;

		using BarTender.Managed.DuplicateObjectsForm form = new BarTender.Managed.DuplicateObjectsForm();

		form.Mode = GetDuplicateMode(duplicateObjectsData);
		form.Copies = GetDuplicateCopies(duplicateObjectsData);
		form.Columns = GetDuplicateColumns(duplicateObjectsData);
		form.Rows = GetDuplicateRows(duplicateObjectsData);
		form.HorizontalOffset = GetDuplicateHorizontalOffset(duplicateObjectsData);
		form.VerticalOffset = GetDuplicateVerticalOffset(duplicateObjectsData);
		// The form asks for "one side only" while the stored flag means "to reverse side", so the
		// value is negated here and again when it is written back.
		form.DuplicateToOneSideOnly = !GetDuplicateToReverseSide(duplicateObjectsData);
		form.CloneDataSourceValues = GetCloneDataSourceValues(duplicateObjectsData);
		form.IsFrontBackDesign = isFrontBackDesign;
		form.IsDuplicatingFromBack = isDuplicatingFromBack;
		// Page templates may not duplicate to following templates, so the option is enabled only
		// when isPageTemplate is false.
		form.AllowDuplicateToNextTemplates = !isPageTemplate;

		// One unit code sets both the number of decimal places and the unit shown by the form.
		int units = GetUnits();
		form.DecimalPlaces = (int)GetDecimalPlaces(units);

		// A unit code matching none of the three cases leaves form.Units at whatever the form set
		// by default.
		switch (units)
		{
			case (int)Seagull.PrintTicket.Units.Inches:
				form.Units = BarTender.Managed.Units.Inches;
				break;

			case (int)Seagull.PrintTicket.Units.Centimeters:
				form.Units = BarTender.Managed.Units.Centimeters;
				break;

			case (int)Seagull.PrintTicket.Units.Dots:
				form.Units = BarTender.Managed.Units.Dots;
				break;
		}

		IntPtr parentWindowHandle = new IntPtr(parent);
		// The native window handle is wrapped so that it can act as the owner of the modal form.
		if (form.ShowDialog(new WindowWrapper(parentWindowHandle)) == DialogResult.OK)
		{
			SetDuplicateMode(duplicateObjectsData, form.Mode);
			SetDuplicateCopies(duplicateObjectsData, form.Copies);
			SetDuplicateColumns(duplicateObjectsData, form.Columns);
			SetDuplicateRows(duplicateObjectsData, form.Rows);
			SetDuplicateHorizontalOffset(duplicateObjectsData, form.HorizontalOffset);
			SetDuplicateVerticalOffset(duplicateObjectsData, form.VerticalOffset);
			SetDuplicateToReverseSide(duplicateObjectsData, !form.DuplicateToOneSideOnly);
			SetCloneDataSourceValues(duplicateObjectsData, form.CloneDataSourceValues);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Writes the chosen row and column counts through the pointers only when the dialog returns
	/// OK, so both pointers must be valid whenever OK is possible; a null parent returns false
	/// without showing anything.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool show_insert_layout_dialog(HWND__* parent, [MarshalAs(UnmanagedType.U1)] bool isGrid, int* rows, int* columns)
	{
		if (parent == null)
			return false;

		using BarTender.Managed.Forms.InsertLayoutDialog form = new BarTender.Managed.Forms.InsertLayoutDialog(isGrid);

		// Save the original values in case the user cancels the dialog
		int originalRows = form.NumberOfRows;
		int originalColumns = form.NumberOfColumns;

		IntPtr parentWindowHandle = new IntPtr(parent);
		if (form.ShowDialog(new WindowWrapper(parentWindowHandle)) == DialogResult.OK)
		{
			*rows = form.NumberOfRows;
			*columns = form.NumberOfColumns;
			return true;
		}

		// Restore the original values if the user cancels the dialog
		form.NumberOfRows = originalRows;
		form.NumberOfColumns = originalColumns;
		return false;
	}


	/// <summary>
	/// Localized turns wildcard names into localized ones and Wildcard does the reverse; HandleOnly
	/// and any other type return the name unchanged.
	/// </summary>
	internal static string ConvertColumnName(string name, ClrDatabaseConversionSupport.ColumnNameType convertToType)
	{
		// If all we want is the handle, return the name as-is.
		if (convertToType == ClrDatabaseConversionSupport.ColumnNameType.HandleOnly)
		{
			return name;
		}

		switch (convertToType)
		{
			case ClrDatabaseConversionSupport.ColumnNameType.Localized:
				return LocalizationUtility.ConvertWildcardNamesToLocalized(name);

			case ClrDatabaseConversionSupport.ColumnNameType.Wildcard:
				return LocalizationUtility.ConvertLocalizedColumnNameToWildcardName(name);
		}

		return name;
	}

	/// <summary>
	/// Parses a bracketed field name and converts only its column part. An unparsable name, or a
	/// column the conversion leaves unchanged, returns the original string untouched, which keeps
	/// its original quoting; otherwise the name is rebuilt in fully qualified, quote-escaped form.
	/// </summary>
	internal static string ConvertTargetName(string targetName, ClrDatabaseConversionSupport.ColumnNameType convertToType)
	{
		FieldName fieldName = DatabaseParser.ParseBracketedFieldName(targetName);
		if (fieldName == null)
			return targetName;
		string columnName = ConvertColumnName(fieldName.ColumnName, convertToType);
		if (columnName == fieldName.ColumnName)
			return targetName;
		fieldName.ColumnName = columnName;
		return fieldName.FullyQualifiedWithQuotesEscaped;
	}

	/// <summary>
	/// Rewrites each field name in place; a null list is ignored.
	/// </summary>
	internal static void ConvertFieldListNames(List<FieldData> fieldDataList, ClrDatabaseConversionSupport.ColumnNameType convertToType)
	{
		if (fieldDataList != null)
			foreach (FieldData fieldData in fieldDataList)
				fieldData.Name = ConvertTargetName(fieldData.Name, convertToType);
	}

	/// <summary>
	/// Converts only the side or sides of a join whose record set name equals
	/// recordSetNameForceConvert. For example, with "A" on the left, "B" on the right and a force
	/// name of "A", only the left column is converted, and the result is rebuilt as left, a space,
	/// the operator text, a space, then right. If neither side matches, the original text is
	/// returned.
	/// </summary>
	internal static string ConvertJoinCondition(string joinCondition, string recordSetNameForceConvert, ClrDatabaseConversionSupport.ColumnNameType convertToType)
	{
		// If all we want is the handle, no conversion needs to take place.
		if (convertToType == ClrDatabaseConversionSupport.ColumnNameType.HandleOnly)
		{
			return joinCondition;
		}

		// Parse the Condition to separate out join operator and field names.
		FieldName leftTarget = null;
		FieldName rightTarget = null;
		DbOperator oper = default(DbOperator);

		// A condition that cannot be parsed with square-bracket quoting is passed back unchanged.
		if (!DatabaseParser.ParseJoinCondition(joinCondition, '[', ']', out leftTarget, out rightTarget, ref oper))
		{
			// Can't do anything with this most likely legacy format join condition, so return it as-is.
			return joinCondition;
		}

		bool recordSetGotConverted = false;
		if (recordSetNameForceConvert == leftTarget.RecordSetName)
		{
			leftTarget.ColumnName = ConvertColumnName(leftTarget.ColumnName, convertToType);
			recordSetGotConverted = true;
		}

		if (recordSetNameForceConvert == rightTarget.RecordSetName)
		{
			rightTarget.ColumnName = ConvertColumnName(rightTarget.ColumnName, convertToType);
		}
		else if (!recordSetGotConverted)
		{
			// Neither side belongs to the forced record set, so the original text is kept rather
			// than rebuilt.
			return joinCondition;
		}

		// Do the proper format expansion.
		return leftTarget.FullyQualifiedWithQuotesEscaped + " " + DatabaseSupport.DbOperatorStrings[(int)oper] + " " + rightTarget.FullyQualifiedWithQuotesEscaped;
	}

	/// <summary>
	/// Converts, in place, the join conditions and then the select commands that refer to one
	/// record set. Joins are handled only when the setup's data object is a multi-record-set
	/// object. Select commands are changed only for record sets with this exact name and a non-null
	/// select command.
	/// </summary>
	internal static void ConvertRecordSetNames(DatabaseSetupData databaseSetupData, string recordSetName, ClrDatabaseConversionSupport.ColumnNameType convertToType)
	{
		// If all we want is the handle, return the name as-is.
		if (convertToType == ClrDatabaseConversionSupport.ColumnNameType.HandleOnly)
		{
			return;
		}

		if (databaseSetupData != null && databaseSetupData.RecordSets != null)
		{
			// Convert the join conditions first.
			MultiRecordSetData multiRecordSetData = GetDataObject(databaseSetupData) as MultiRecordSetData;
			if (multiRecordSetData != null)
			{
				List<JoinData> joinList = Seagull.Data.XmlSerialization.XmlSerializationUtility.MultiRecordSetDataExtensions.GetJoinDatas(multiRecordSetData);

				if (joinList != null)
				{
					foreach (JoinData join in joinList)
					{
						join.Condition = ConvertJoinCondition(join.Condition, recordSetName, convertToType);
					}
				}
			}


			// Convert the RecordSet.
			List<RecordSetData> recordSetList = HelperGetRecordSetDataFlatList(databaseSetupData);
			foreach (RecordSetData recordSet in recordSetList)
			{
				if (recordSet.Name == recordSetName && (recordSet.SelectCommand != null))
				{
					switch (convertToType)
					{
						case ClrDatabaseConversionSupport.ColumnNameType.Localized:
							recordSet.SelectCommand.Command = LocalizationUtility.ConvertWildcardNamesToLocalized(recordSet.SelectCommand.Command);
							break;

						case ClrDatabaseConversionSupport.ColumnNameType.Wildcard:
							// Wildcard conversion is passed the whole setup data, not just the
							// command text, while the Localized case converts the command string
							// directly.
							ConvertSelectCommandToWildcard(databaseSetupData, recordSet);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds a replacement alias list and makes no change unless the schema list and the alias
	/// list are both non-null. Targets are converted in place unless the type is AsIs. Each alias
	/// is then checked against the schema: the first schema entry whose column matches the alias
	/// target adds the alias, while an entry matching the alias's own name first stops the search
	/// without adding it.
	/// </summary>
	internal static void ConvertAliasList(RecordSetData recordSetData, ClrDatabaseConversionSupport.ColumnNameType wildcardConversionType)
	{
		if (recordSetData != null && recordSetData.LastKnownSchemaFieldList != null && recordSetData.AliasList != null)
		{
			List<AliasData> origAliasList = recordSetData.AliasList;

			List<AliasData> newAliasList = new List<AliasData>();
			foreach (AliasData aliasData in origAliasList)
			{
				// Aliases of the default type are not carried over as they are.
				if (aliasData.Type != default(AliasType))
				{
					newAliasList.Add(aliasData);
				}

				if (wildcardConversionType != ClrDatabaseConversionSupport.ColumnNameType.AsIs)
				{
					// The target is converted on the original alias object, so it changes even for
					// an alias that ends up left out of the new list.
					aliasData.Target = ConvertTargetName(aliasData.Target, wildcardConversionType);
				}

				// Now make sure the orig and target fieldnames are in the schemalist.
				FieldName origFieldName = DatabaseParser.ParseBracketedFieldName(aliasData.Name);
				FieldName targetFieldName = DatabaseParser.ParseBracketedFieldName(aliasData.Target);
				foreach (FieldData schemaFieldData in recordSetData.LastKnownSchemaFieldList)
				{
					FieldName schemaFieldName = DatabaseParser.ParseBracketedFieldName(schemaFieldData.Name);
					if (targetFieldName.ColumnName == schemaFieldName.ColumnName)
					{
						// found it! Send it back.
						newAliasList.Add(aliasData);
						break;
					}
					else if (((QuotedNameBase)origFieldName).Name == schemaFieldName.ColumnName)
					{
						// found it by its original name; nothing more to add.
						break;
					}
					// else continue looping
				}
			}

			// A default-type alias whose target matched no schema column is now gone from the
			// record set.
			recordSetData.AliasList = newAliasList;
		}
	}

	/// <summary>
	/// For each parsable field and each LocalReference alias whose Target equals the field's table
	/// name, the table is renamed to the alias Name and the field name is rebuilt. For example,
	/// field "[T].[c]" with an alias Target "T" and Name "Orig" becomes a name with table "Orig".
	/// The parsed name is changed in place, so later aliases compare against the renamed table.
	/// </summary>
	internal static void ApplyLocalReferenceAliases(List<FieldData> fieldDataList, List<AliasData> aliasList)
	{
		if (fieldDataList != null && aliasList != null)
		{
			foreach (FieldData fieldData in fieldDataList)
			{
				// Now we have to change any field names in the fielddatalist (in case there are references to localized column names!)
				FieldName fullyParsedFieldName = DatabaseParser.ParseBracketedFieldName(fieldData.Name);
				if (fullyParsedFieldName != null)
				{
					foreach (AliasData aliasData in aliasList)
					{
						if (aliasData.Type == AliasType.LocalReference)
						{
							string localReferenceTableName = aliasData.Target;
		
							if (fullyParsedFieldName.TableName == localReferenceTableName)
							{
								fullyParsedFieldName.TableName = aliasData.Name;
								fieldData.Name = fullyParsedFieldName.FullyQualifiedWithQuotesEscaped; // now it's the same as the original column name!
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs the localization steps for a text-file record set in order. It copies the schema list,
	/// forces header rows in the connection string, and localizes joins, select commands and schema
	/// names. It then updates the format record set, localizes aliases, applies the setup, and
	/// finally maps local-reference aliases onto the copied list before renaming the format's
	/// fields. A false from UpdateFormatRecordSet stops early, and the changes already made are not
	/// undone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HandleBatchPrintDataSourceConversionForDataFileRecordSetTextFileClient(FormatDoc* pFormatDoc, DatabaseSetupData databaseSetupData, RecordSetData recordSetData, DatabaseConnectionData databaseConnectionData)
	{
		// The copy is taken before the schema names are localized below, so it keeps the names the
		// format's fields still use.
		List<FieldData> origFieldList = CopyFieldDataList(recordSetData.LastKnownSchemaFieldList);

		// Update the TextFileClient connection string settings before executing any commands.
		TextFileDbConnectionStringBuilder csb = new TextFileDbConnectionStringBuilder(databaseConnectionData.ConnectionString);
		if (csb == null)
		{
			return false;
		}

		csb.FirstRecordIsHeader = true;	// TextFileClient ALWAYS needs this...

		// finally, update the connection string
		databaseConnectionData.ConnectionString = csb.ToString();

		// localize joinconditions and selectcommand first.
		ConvertRecordSetNames(databaseSetupData, recordSetData.Name, ClrDatabaseConversionSupport.ColumnNameType.Localized);

		// schemalist now gets all wildcards resolved, and it is included in a to-be-returned fielddatalist
		// this means we're done with the LastKnownSchemaFieldList, too.
		ConvertFieldListNames(recordSetData.LastKnownSchemaFieldList, ClrDatabaseConversionSupport.ColumnNameType.Localized);

		if (false == UpdateFormatRecordSet(pFormatDoc, databaseSetupData, recordSetData))
		{
			return false;
		}

		// Non-new formats will have not-yet-localized aliaslists, for multi/joined files.
		// So we need to localize them now.
		ConvertAliasList(recordSetData, ClrDatabaseConversionSupport.ColumnNameType.Localized);

		// ApplyLocalReferenceAliases below reads recordSetData.AliasList as ConvertAliasList has
		// just rebuilt it.
		ApplyDatabaseSetup(pFormatDoc, databaseSetupData, false);

		// Now we have to change any field names in origFieldList (in case there are references to localized column names!)
		// (origFieldList is copy of original Last schema field list,  origFieldList is what is used by the Formats now)
		ApplyLocalReferenceAliases(origFieldList, recordSetData.AliasList);
		ConvertFormatFieldNames(pFormatDoc, origFieldList, ClrDatabaseConversionSupport.ColumnNameType.Localized);

		return true;
	}

	/// <summary>
	/// Returns the first entry of prompt type whose PlainName equals the given name; an empty name,
	/// a null list or no match gives null.
	/// </summary>
	internal static unsafe FilterVariableInfo GetPrompt(DatabaseConfigurationProxy* proxy, ATL.CString* name, List<FilterVariableInfo> promptList)
	{
		if (!IsEmpty((ATL.CSimpleString*)name) && (promptList != null))
		{
			string aliasName = new string(GetString((ATL.CSimpleString*)name));
			foreach (FilterVariableInfo prompt in promptList)
			{
				if (aliasName == prompt.PlainName && prompt.VariableType == FilterVariableTypes.Prompt)
				{
					return prompt;
				}
			}
			return null;
		}

		return null;
	}

	#region Marshalling Stubs
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe DatabaseConfigurationDelegateRoot* SetDatabaseConfigurationDelegate(DatabaseConfigurationDelegateRoot* root, DatabaseConfigurationProxy.delegate_proxy_type target)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	/// <summary>
	/// Allocates a normal handle with a null target and stores its 64-bit value in the slot; Set
	/// fills in the target later, and Free must be called to release it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe DatabaseConfigurationDelegateRoot* AllocDatabaseConfigurationDelegateHandle(DatabaseConfigurationDelegateRoot* root)
	{
		IntPtr handlePointer = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)root = handlePointer.ToInt64();
		return root;
	}
	#endregion

	/// <summary>
	/// Returns false only when no licensing endpoint is found. A null ping reply or any other
	/// exception still returns true, and in those cases the port is not written. On failure the
	/// client is aborted instead of closed, because Close on a faulted WCF channel can itself
	/// throw.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TestTcpConnection(int* localControlServiceTcpPort, int timeoutMs)
	{
		LicensingInfoServiceClient controlProxy = null;

		try
		{
			controlProxy = new LicensingInfoServiceClient(TimeSpan.FromMilliseconds(timeoutMs));
			LicensingInfoServiceInfo licensingController = controlProxy.Ping();
			if (licensingController == null)
			{
				controlProxy.Abort();
				return true;
			}
			*(localControlServiceTcpPort) = licensingController.LicensingControlServiceTcpPort;
			controlProxy.Close();
		}
		catch (EndpointNotFoundException)
		{
			if (controlProxy != null)
			{
				controlProxy.Abort();
			}
			return false;
		}
		catch (Exception)
		{
			if (controlProxy != null)
			{
				controlProxy.Abort();
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Stores the batch size in the first int of the client, where GetBatchSize reads it. Values at
	/// or below 20000 are raised to 20000 (5000 becomes 20000, while 50000 stays 50000), and null
	/// control data leaves the client unchanged.
	/// </summary>
	internal static unsafe void InitializeBatchSize(ClrLSClient* client)
	{
		LicenseControlData* licenseControlData = GetControlDataSynchronized();
		if (licenseControlData != null)
		{
			int value = GetLicenseControlBatchSize(licenseControlData);
			int batchSize;
			if (value <= 20000)
			{
				batchSize = 20000;
			}
			else
			{
				batchSize = value;
			}
			*(int*)client = batchSize;
		}
	}

	internal static unsafe int GetBatchSize(ClrLSClient* client)
	{
		return *(int*)client;
	}

	/// <summary>
	/// Writes the assembly's version, release and build numbers through the three pointers, which
	/// must all be valid.
	/// </summary>
	internal static unsafe void GetNativeAssemblyInfo(int* blsVersion, int* blsRelease, int* blsBuild)
	{
		*(blsVersion) = AssemblyInfo.GetAssemblyVersionNumber();
		*(blsRelease) = AssemblyInfo.GetAssemblyReleaseNumber();
		*(blsBuild) = AssemblyInfo.GetAssemblyBuildNumber();
	}

	#region Marshalling Stubs
	/// <summary>
	/// Works like the other Get stubs, but returns the target as a plain object with no cast, so
	/// any stored type is accepted.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe object GetObjectTarget(ObjectRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return handle.Target;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe ObjectRoot* SetObjectTarget(ObjectRoot* root, object target)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeObjectHandle(ObjectRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)root = 0L;
	}

	/// <summary>
	/// Same pattern as the other Alloc stubs: a null-target handle whose value goes into the root's
	/// first 64 bits.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe ObjectRoot* AllocObjectHandle(ObjectRoot* root)
	{
		IntPtr handlePointer = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)root = handlePointer.ToInt64();
		return root;
	}
	#endregion

	#region Marshalling Stubs
	[System.Security.SecuritySafeCritical]
	internal static unsafe LicensingControlServiceClient GetLicensingControlServiceClient(LicensingControlServiceClientRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (LicensingControlServiceClient)handle.Target;
	}

	/// <summary>
	/// Another name for GetLicensingControlServiceClient, returning the same target.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe Seagull.Services.Licensing.LicensingControlServiceClient GetClient(LicensingControlServiceClientRoot* root)
	{
		return GetLicensingControlServiceClient(root);
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe LicensingControlServiceClientRoot* SetLicensingControlServiceClient(LicensingControlServiceClientRoot* root, LicensingControlServiceClient target)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreeLicensingControlServiceClientHandle(LicensingControlServiceClientRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)root = 0L;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe LicensingControlServiceClientRoot* AllocLicensingControlServiceClientHandle(LicensingControlServiceClientRoot* root)
	{
		IntPtr handlePointer = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)root = handlePointer.ToInt64();
		return root;
	}
	#endregion

	/// <summary>
	/// Frees the storage only when _Dealloc is true, passing the fixed byte count for this type to
	/// sized delete; the Destroy methods for the other exception types below follow the same
	/// pattern with their own counts.
	/// </summary>
	internal static unsafe void DestroyStandardException(std.exception* exception, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)exception, 32UL);
		}
	}

	internal static unsafe void DestroySystemError(std.system_error* exception, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)exception, 64UL);
		}
	}

	internal static unsafe std.facet* CreateAt(std.system_error* exception, void* _Where)
	{
		return null;
	}

	internal static unsafe void DestroyBadAlloc(std.bad_alloc* exception, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)exception, 56UL);
		}
	}

	internal static unsafe void DestroyBadCast(std.bad_cast* exception, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)exception, 16UL);
		}
	}

	internal static unsafe void DestroyBadArrayNewLength(std.bad_array_new_length* exception, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)exception, 56UL);
		}
	}

	/// <summary>
	/// Treats the guard's first 64 bits as a pointer and frees it when non-zero; the field is not
	/// cleared afterwards, so the guard must not be destroyed twice.
	/// </summary>
	internal static unsafe void DestroyPtGuard(std.PtGuard* guard)
	{
		ulong storage = (ulong)*(long*)guard;
		if (storage != 0)
		{
			delete((void*)storage, 64UL);
		}
	}

	internal static unsafe void DestroyMtGuard(std.MtGuard* guard)
	{
		ulong storage = (ulong)*(long*)guard;
		if (storage != 0)
		{
			delete((void*)storage, 64UL);
		}
	}

	/// <summary>
	/// Forwards to _time64, which returns the current time and also stores it through _Time when
	/// that pointer is non-null.
	/// </summary>
	internal static unsafe long GetTime(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// Converts the null-terminated UTF-16 printer name to a managed string and forwards the check
	/// to PrinterUtility; the next two methods forward in the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNativeWasatchPrinter(char* printerName)
	{
		return Seagull.Framework.Utility.PrinterUtility.IsNativeWasatchPrinter(new string(printerName));
	}

	internal static unsafe int GetNativeWasatchPrinterOptimizedBatchSize(char* printerName, int pageWidth, int pageHeight)
	{
		return Seagull.Framework.Utility.PrinterUtility.GetNativeWasatchPrinterOptimizedBatchSize(new string(printerName), pageWidth, pageHeight);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SubmitNativeWasatchPrintJob(char* printerPort, char* pdfFileName, int numberOfCopies, int pageNumber, int pageWidth, int pageHeight)
	{
		string pdfFile = new string(pdfFileName);
		return Seagull.Framework.Utility.PrinterUtility.SubmitNativeWasatchPrintJob(new string(printerPort), pdfFile, numberOfCopies, pageNumber, pageWidth, pageHeight);
	}

	#region Marshalling Stubs
	[System.Security.SecuritySafeCritical]
	internal static unsafe NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type GetPdfFileLocationDelegate(PdfFileLocationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type)handle.Target;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type GetPdfFileLocationDelegateTarget(PdfFileLocationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void FreePdfFileLocationDelegateHandle(PdfFileLocationDelegateRoot* root)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Free();
		*(long*)root = 0L;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe PdfFileLocationDelegateRoot* SetPdfFileLocationDelegate(PdfFileLocationDelegateRoot* root, NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type target)
	{
		IntPtr handlePointer = new IntPtr(*(long*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		handle.Target = target;
		return root;
	}

	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe PdfFileLocationDelegateRoot* AllocPdfFileLocationDelegateHandle(PdfFileLocationDelegateRoot* root)
	{
		IntPtr handlePointer = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)root = handlePointer.ToInt64();
		return root;
	}
	#endregion

	/// <summary>
	/// Allocates 64 bytes and constructs the manager in place. If construction throws, the finally
	/// block frees the raw memory through the unwind deleter, so nothing leaks; a failed allocation
	/// returns null without construction.
	/// </summary>
	internal static unsafe CObject* CreateColumnManager()
	{
		ColumnManager* memory = (ColumnManager*)@new(64UL);
		bool constructed = false;
		ColumnManager* columnManager;
		try
		{
			columnManager = memory != null ? ConstructColumnManager(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteColumnManagerStorage), (void*)memory);
			}
		}

		return (CObject*)columnManager;
	}

	internal static unsafe CRuntimeClass* GetColumnManagerRuntimeClass()
	{
		return GetColumnManagerClass();
	}

	/// <summary>
	/// Runs the same search as SearchInsertItem, but passes -1 where that method passes 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SearchDeleteItem(ColumnManager* manager, ColumnInfo* column)
	{
		return SearchItem(manager, column, -1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SearchInsertItem(ColumnManager* manager, ColumnInfo* column)
	{
		return SearchItem(manager, column, 1);
	}

	/// <summary>
	/// A zero source size returns 0 before any checks, so null pointers are accepted when nothing
	/// is copied. A null pointer stores 22 in errno and returns it, and a destination smaller than
	/// the source (for example 8 against 16) stores and returns 34 without copying. memmove is used
	/// so that overlapping ranges copy correctly.
	/// </summary>
	internal static unsafe int memmove_s(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0)
		{
			return 0;
		}

		if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}

		if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}

		if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}

		memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	internal static unsafe void InitOffsets(ObjectHitTest* hitTest)
	{
		Resize((std.hit_test_base*)hitTest);
	}

	internal static unsafe void DrawTracker(ControlView* view, CPoint* startPos, CPoint* currPos)
	{
		DrawObjectViewTracker((ObjectView*)view, startPos, currPos);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDefaultTick(ControlView* view)
	{
		return false;
	}

	/// <summary>
	/// Nulls the caller's pointer before cleanup and delete, so it never holds the freed list; a
	/// null list is left alone.
	/// </summary>
	internal static unsafe void DeleteSImageList(SImage** p)
	{
		SImage* image = *p;
		if (image != null)
		{
			*p = null;
			CleanupList(image);
			delete((void*)image, 448UL);
		}
	}

	/// <summary>
	/// Reinterprets the CRect as a RECT and calls the RECT overload, which shifts it by x and y.
	/// </summary>
	internal static unsafe void OffsetRect(CRect* rect, int x, int y)
	{
		OffsetRect((tagRECT*)rect, x, y);
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CornersPage* page)
	{
		return GetThisMessageMap();
	}
}
