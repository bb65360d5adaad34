/*
 * Builds the rows of the Windows Installer _Validation table, which records for each column of
 * other tables whether it may be null, its allowed integer range, its string category, any fixed
 * set of values, any foreign-key target and a description. ValidationTable inherits from BaseTable
 * and supplies the table name, column names, column type codes and primary key as overrides. Load
 * then appends one ValidationRow per described column to the inherited Rows collection. Most table
 * names are read from the table objects on the MsiDatabase passed in, some are written as string
 * literals, and the final group of rows describes _Validation itself.
 */
using PelbeTor.Cli.Compiler.Model;
using PelbeTor.Cli.Model;
using System;
using System.Collections.Generic;

namespace PelbeTor.Cli.Compiler.Model.Tables.System
{
    /// <summary>
    /// Typed on ValidationRow, so each entry in the inherited Rows collection carries the ten
    /// fields named in ColumnNames. The class holds no state of its own beyond the column schema,
    /// and its rows exist only once Load has run. A maintainer adding an installer table that other
    /// code writes into the database should add matching rows in Load, one per column, so the
    /// _Validation data covers the new columns.
    /// </summary>
    internal class ValidationTable : BaseTable<ValidationRow>
    {
        /// <summary>
        /// The rows at the end of Load use this.TableName as their Table value, so they describe
        /// this table's own columns. If this name changes, those self-describing rows follow it
        /// automatically, while the literal "_Validation" spelled inside Windows Installer
        /// conventions would no longer match.
        /// </summary>
        internal override string TableName => "_Validation";
        /// <summary>
        /// Order matters: each name pairs by index with the entry at the same position in
        /// ColumnTypes. For example, index 6 pairs "KeyColumn" with "I2", and index 2 pairs
        /// "Nullable" with "s4". Both arrays hold ten entries, and any column added or moved here
        /// must be added or moved in ColumnTypes at the same position.
        /// </summary>
        internal override string[] ColumnNames { get; } = ["Table", "Column", "Nullable", "MinValue", "MaxValue", "KeyTable", "KeyColumn", "Category", "Set", "Description"];
        internal override string[] ColumnTypes { get; } = ["s32", "s32", "s4", "I4", "I4", "S255", "I2", "S32", "S255", "S255"];
        /// <summary>
        /// The key is a tab-separated list of two column names, making (Table, Column) a composite
        /// key. Each combination of table and column is meant to appear in only one row, while the
        /// same column name such as "Action" or "Condition" may repeat across different tables.
        /// </summary>
        internal override string TablePrimaryKey => "Table\tColumn";

        /// <summary>
        /// Fills Rows by appending a fixed list built from the database's table objects. Nothing
        /// here clears Rows first, so each call adds the full set again. Every database.XxxTable
        /// property read below must already refer to an object when Load runs: reading TableName
        /// through a null reference would throw a NullReferenceException before any row is added,
        /// because the whole collection is built before AddRange is called.
        /// </summary>
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            // Each ValidationRow sets only the fields that apply to its column, and the rest keep
            // ValidationRow's defaults. MinValue and MaxValue bound integer columns; for example,
            // sequence columns allow -4 to short.MaxValue (32767). Category names the string kind.
            // Set lists permitted values separated by semicolons, such as "1;2;3" for RemoveFile
            // InstallMode. KeyTable may list several candidate tables separated by semicolons.
            // KeyColumn is a 1-based index into the key table; Control references use 2 because
            // Control's second column, Control, follows Dialog_. The TextStyle Color maximum
            // 0xffffff is 16777215, and pure blue is 255*65536 = 16711680.
            Rows.AddRange([
                new ValidationRow
                {
                    // Taking Table from the table object's TableName, rather than writing a
                    // literal, keeps the row tied to whatever name that table reports. Later rows
                    // for Environment, IniFile, RemoveIniFile, Shortcut, Verb, ProgId, Extension
                    // and _SummaryInformationTable use literals instead, so those rows do not
                    // depend on a matching property on MsiDatabase. Nullable uses the strings "N"
                    // and "Y", which are the only values the self-describing Nullable row permits
                    // through its Set of "Y;N".
                    Table = database.ActionTextTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to be described."
                },
                new ValidationRow
                {
                    Table = database.ActionTextTable.TableName,
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Localized description displayed in progress dialog and log when action is executing."
                },
                new ValidationRow
                {
                    Table = database.ActionTextTable.TableName,
                    Column = "Template",
                    Nullable = "Y",
                    Category = "Template",
                    Description = "Optional localized format template used to format action data records for display during action execution."
                },
                new ValidationRow
                {
                    Table = database.AdminExecuteSequenceTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to invoke, either in the engine or the handler DLL."
                },
                new ValidationRow
                {
                    Table = database.AdminExecuteSequenceTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = @"Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData."
                },
                new ValidationRow
                {
                    Table = database.AdminExecuteSequenceTable.TableName,
                    Column = "Sequence",
                    Nullable = "Y",
                    MinValue = -4,
                    MaxValue = short.MaxValue,
                    Description = "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action."
                },
                new ValidationRow
                {
                    Table = database.AdminUISequenceTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to invoke, either in the engine or the handler DLL."
                },
                new ValidationRow
                {
                    Table = database.AdminUISequenceTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = @"Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData."
                },
                new ValidationRow
                {
                    Table = database.AdminUISequenceTable.TableName,
                    Column = "Sequence",
                    Nullable = "Y",
                    MinValue = -4,
                    MaxValue = short.MaxValue,
                    Description = "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action."
                },
                new ValidationRow
                {
                    Table = database.AdvtExecuteSequenceTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to invoke, either in the engine or the handler DLL."
                },
                new ValidationRow
                {
                    Table = database.AdvtExecuteSequenceTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = @"Optional expression which skips the action if evaluates to expFalse.If the expression syntax is invalid, the engine will terminate, returning iesBadActionData."
                },
                new ValidationRow
                {
                    Table = database.AdvtExecuteSequenceTable.TableName,
                    Column = "Sequence",
                    Nullable = "Y",
                    MinValue = -4,
                    MaxValue = short.MaxValue,
                    Description = "Number that determines the sort order in which the actions are to be executed.  Leave blank to suppress action."
                },
                new ValidationRow
                {
                    Table = database.AppSearchTable.TableName,
                    Column = "Property",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "The property associated with a Signature"
                },
                new ValidationRow
                {
                    Table = database.AppSearchTable.TableName,
                    Column = "Signature_",
                    Nullable = "N",
                    KeyTable = @"Signature;RegLocator;IniLocator;DrLocator;CompLocator",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "The Signature_ represents a unique file signature and is also the foreign key in the Signature,  RegLocator, IniLocator, CompLocator and the DrLocator tables."
                },
                new ValidationRow
                {
                    Table = database.BinaryTable.TableName,
                    Column = "Data",
                    Nullable = "N",
                    Category = "Binary",
                    Description = "The unformatted binary data."
                },
                new ValidationRow
                {
                    Table = database.BinaryTable.TableName,
                    Column = "Name",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Unique key identifying the binary data."
                },
                new ValidationRow
                {
                    Table = database.IconTable.TableName,
                    Column = "Data",
                    Nullable = "N",
                    Category = "Binary",
                    Description = "The unformatted binary data."
                },
                new ValidationRow
                {
                    Table = database.IconTable.TableName,
                    Column = "Name",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Unique key identifying the icon data."
                },
                new ValidationRow
                {
                    Table = database.CheckBoxTable.TableName,
                    Column = "Property",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "A named property to be tied to the item."
                },
                new ValidationRow
                {
                    Table = database.CheckBoxTable.TableName,
                    Column = "Value",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The value string associated with the item."
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "Attributes",
                    Nullable = "N",
                    Description = @"Remote execution option, one of irsEnum"
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "Component",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key used to identify a particular component record."
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "ComponentId",
                    Nullable = "Y",
                    Category = "Guid",
                    Description = "A string GUID unique to this component, version, and language."
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = "A conditional statement that will disable this component if the specified condition evaluates to the 'True' state. If a component is disabled, it will not be installed, regardless of the 'Action' state associated with the component."
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "Directory_",
                    Nullable = "N",
                    KeyTable = @"Directory",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Required key of a Directory table record. This is actually a property name whose value contains the actual path, set either by the AppSearch action or with the default setting obtained from the Directory table."
                },
                new ValidationRow
                {
                    Table = database.ComponentTable.TableName,
                    Column = "KeyPath",
                    Nullable = "Y",
                    KeyTable = @"File;Registry;ODBCDataSource",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Either the primary key into the File table, Registry table, or ODBCDataSource table. This extract path is stored when the component is installed, and is used to detect the presence of the component and to return the path to it."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Attributes",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "A 32-bit word that specifies the attribute flags to be applied to this control."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Control",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of the control. This name must be unique within a dialog, but can repeat on different dialogs."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Control_Next",
                    Nullable = "Y",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "The name of an other control on the same dialog. This link defines the tab order of the controls. The links have to form one or more cycles!"
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Dialog_",
                    Nullable = "N",
                    KeyTable = @"Dialog",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "External key to the Dialog table, name of the dialog."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Height",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Height of the bounding rectangle of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Help",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The help strings used with the button. The text is optional. "
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Property",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "The name of a defined property to be linked to this control. "
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Text",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "A string used to set the initial text contained within a control (if appropriate)."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Type",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "The type of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Width",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Width of the bounding rectangle of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "X",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Horizontal coordinate of the upper left corner of the bounding rectangle of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlTable.TableName,
                    Column = "Y",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Vertical coordinate of the upper left corner of the bounding rectangle of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlConditionTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Set = @"Default;Disable;Enable;Hide;Show",
                    Description = "The desired action to be taken on the specified control."
                },
                new ValidationRow
                {
                    Table = database.ControlConditionTable.TableName,
                    Column = "Condition",
                    Nullable = "N",
                    Category = "Condition",
                    Description = "A standard conditional statement that specifies under which conditions the action should be triggered."
                },
                new ValidationRow
                {
                    Table = database.ControlConditionTable.TableName,
                    Column = "Control_",
                    Nullable = "N",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "A foreign key to the Control table, name of the control."
                },
                new ValidationRow
                {
                    Table = database.ControlConditionTable.TableName,
                    Column = "Dialog_",
                    Nullable = "N",
                    KeyTable = @"Dialog",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "A foreign key to the Dialog table, name of the dialog."
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Argument",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "A value to be used as a modifier when triggering a particular event."
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = "A standard conditional statement that specifies under which conditions an event should be triggered."
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Control_",
                    Nullable = "N",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "A foreign key to the Control table, name of the control"
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Dialog_",
                    Nullable = "N",
                    KeyTable = @"Dialog",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "A foreign key to the Dialog table, name of the dialog."
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Event",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "An identifier that specifies the type of the event that should take place when the user interacts with control specified by the first two entries."
                },
                new ValidationRow
                {
                    Table = database.ControlEventTable.TableName,
                    Column = "Ordering",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "An integer used to order several events tied to the same control. Can be left blank."
                },
                new ValidationRow
                {
                    Table = database.CreateFolderTable.TableName,
                    Column = "Directory_",
                    Nullable = "N",
                    Category = "Identifier",
                    KeyTable = database.DirectoryTable.TableName,
                    KeyColumn = 1,
                    Description = "Primary key, could be foreign key into the Directory table."
                },
                new ValidationRow
                {
                    Table = database.CreateFolderTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    KeyTable = database.ComponentTable.TableName,
                    KeyColumn = 1,
                    Description = "Foreign key into the Component table."
                },
                new ValidationRow
                {
                    Table = database.CustomActionTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key, name of action, normally appears in sequence table unless private use."
                },
                new ValidationRow
                {
                    Table = database.CustomActionTable.TableName,
                    Column = "ExtendedType",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "A numeric custom action type that extends code type or option flags of the Type column."
                },
                new ValidationRow
                {
                    Table = database.CustomActionTable.TableName,
                    Column = "Source",
                    Nullable = "Y",
                    Category = "CustomSource",
                    Description = "The table reference of the source of the code."
                },
                new ValidationRow
                {
                    Table = database.CustomActionTable.TableName,
                    Column = "Target",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Execution parameter, depends on the type of custom action"
                },
                new ValidationRow
                {
                    Table = database.CustomActionTable.TableName,
                    Column = "Type",
                    Nullable = "N",
                    MinValue = 1,
                    MaxValue = 32767,
                    Description = "The numeric custom action type, consisting of source location, code type, entry, option flags."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Attributes",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "A 32-bit word that specifies the attribute flags to be applied to this dialog."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Control_Cancel",
                    Nullable = "Y",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "Defines the cancel control. Hitting escape or clicking on the close icon on the dialog is equivalent to pushing this button."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Control_Default",
                    Nullable = "Y",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "Defines the default control. Hitting return is equivalent to pushing this button."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Control_First",
                    Nullable = "N",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "Defines the control that has the focus when the dialog is created."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Dialog",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of the dialog."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "HCentering",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = 100,
                    Description = "Horizontal position of the dialog on a 0-100 scale. 0 means left end, 100 means right end of the screen, 50 center."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Height",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Height of the bounding rectangle of the dialog."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Title",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "A text string specifying the title to be displayed in the title bar of the dialog's window."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "VCentering",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = 100,
                    Description = "Vertical position of the dialog on a 0-100 scale. 0 means top end, 100 means bottom end of the screen, 50 center."
                },
                new ValidationRow
                {
                    Table = database.DialogTable.TableName,
                    Column = "Width",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Width of the bounding rectangle of the dialog."
                },
                new ValidationRow
                {
                    Table = database.DirectoryTable.TableName,
                    Column = "DefaultDir",
                    Nullable = "N",
                    Category = "DefaultDir",
                    Description = "The default sub-path under parent's path."
                },
                new ValidationRow
                {
                    Table = database.DirectoryTable.TableName,
                    Column = "Directory",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Unique identifier for directory entry, primary key. If a property by this name is defined, it contains the full path to the directory."
                },
                new ValidationRow
                {
                    Table = database.DirectoryTable.TableName,
                    Column = "Directory_Parent",
                    Nullable = "Y",
                    KeyTable = @"Directory",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Reference to the entry in this table specifying the default parent directory. A record parented to itself or with a Null parent represents a root of the install tree."
                },
                new ValidationRow
                {
                    Table = database.ErrorTable.TableName,
                    Column = "Error",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Integer error number, obtained from header file IError(...) macros."
                },
                new ValidationRow
                {
                    Table = database.ErrorTable.TableName,
                    Column = "Message",
                    Nullable = "Y",
                    Category = "Template",
                    Description = "Error formatting template, obtained from user ed. or localizers."
                },
                new ValidationRow
                {
                    Table = database.EventMappingTable.TableName,
                    Column = "Attribute",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "The name of the control attribute, that is set when this event is received."
                },
                new ValidationRow
                {
                    Table = database.EventMappingTable.TableName,
                    Column = "Control_",
                    Nullable = "N",
                    KeyTable = @"Control",
                    KeyColumn = 2,
                    Category = "Identifier",
                    Description = "A foreign key to the Control table, name of the control."
                },
                new ValidationRow
                {
                    Table = database.EventMappingTable.TableName,
                    Column = "Dialog_",
                    Nullable = "N",
                    KeyTable = @"Dialog",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "A foreign key to the Dialog table, name of the Dialog."
                },
                new ValidationRow
                {
                    Table = database.EventMappingTable.TableName,
                    Column = "Event",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "An identifier that specifies the type of the event that the control subscribes to."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Attributes",
                    Nullable = "N",
                    Set = @"0;1;2;4;5;6;8;9;10;16;17;18;20;21;22;24;25;26;32;33;34;36;37;38;48;49;50;52;53;54",
                    Description = "Feature attributes"
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Longer descriptive text describing a visible feature item."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Directory_",
                    Nullable = "Y",
                    KeyTable = @"Directory",
                    KeyColumn = 1,
                    Category = "UpperCase",
                    Description = "The name of the Directory that can be configured by the UI. A non-null value will enable the browse button."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Display",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Numeric sort order, used to force a specific display ordering."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Feature",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key used to identify a particular feature record."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Feature_Parent",
                    Nullable = "Y",
                    KeyTable = @"Feature",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Optional key of a parent record in the same table. If the parent is not selected, then the record will not be installed. Null indicates a root item."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Level",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "The install level at which record will be initially selected. An install level of 0 will disable an item and prevent its display."
                },
                new ValidationRow
                {
                    Table = database.FeatureTable.TableName,
                    Column = "Title",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Short text identifying a visible feature item."
                },
                new ValidationRow
                {
                    Table = database.FeatureComponentsTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Foreign key into Component table."
                },
                new ValidationRow
                {
                    Table = database.FeatureComponentsTable.TableName,
                    Column = "Feature_",
                    Nullable = "N",
                    KeyTable = @"Feature",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Foreign key into Feature table."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "Attributes",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "Integer containing bit flags representing file attributes (with the decimal value of each bit position in parentheses)"
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Foreign key referencing Component that controls the file."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "File",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key, non-localized token, must match identifier in cabinet.  For uncompressed files, this field is ignored."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "FileName",
                    Nullable = "N",
                    Category = "Filename",
                    Description = "File name used for installation, may be localized.  This may contain a \"short name | long name\" pair."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "FileSize",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "Size of file in bytes (long integer)."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "Language",
                    Nullable = "Y",
                    Category = "Language",
                    Description = "List of decimal language Ids, comma-separated if more than one."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "Sequence",
                    Nullable = "N",
                    MinValue = 1,
                    MaxValue = int.MaxValue,
                    Description = "Sequence with respect to the media images; order must track cabinet order."
                },
                new ValidationRow
                {
                    Table = database.FileTable.TableName,
                    Column = "Version",
                    Nullable = "Y",
                    KeyTable = @"File",
                    KeyColumn = 1,
                    Category = "Version",
                    Description = "Version string for versioned files;  Blank for not versioned files."
                },
                new ValidationRow
                {
                    Table = database.InstallExecuteSequenceTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to invoke, either in the engine or the handler DLL."
                },
                new ValidationRow
                {
                    Table = database.InstallExecuteSequenceTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = @"Optional expression which skips the action if evaluates to expFalse. If the expression syntax is invalid, the engine will terminate, returning iesBadActionData."
                },
                new ValidationRow
                {
                    Table = database.InstallExecuteSequenceTable.TableName,
                    Column = "Sequence",
                    Nullable = "Y",
                    MinValue = -4,
                    MaxValue = short.MaxValue,
                    Description = "Number that determines the sort order in which the actions are to be executed. Leave blank to suppress action."
                },
                new ValidationRow
                {
                    Table = database.InstallUISequenceTable.TableName,
                    Column = "Action",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of action to invoke, either in the engine or the handler DLL."
                },
                new ValidationRow
                {
                    Table = database.InstallUISequenceTable.TableName,
                    Column = "Condition",
                    Nullable = "Y",
                    Category = "Condition",
                    Description = "Optional expression which skips the action if evaluates to expFalse. If the expression syntax is invalid, the engine will terminate, returning iesBadActionData."
                },
                new ValidationRow
                {
                    Table = database.InstallUISequenceTable.TableName,
                    Column = "Sequence",
                    Nullable = "Y",
                    MinValue = -4,
                    MaxValue = short.MaxValue,
                    Description = "Number that determines the sort order in which the actions are to be executed. Leave blank to suppress action."
                },
                new ValidationRow
                {
                    Table = database.LaunchConditionTable.TableName,
                    Column = "Condition",
                    Nullable = "N",
                    Category = "Condition",
                    Description = "Expression which must evaluate to TRUE in order for install to commence."
                },
                new ValidationRow
                {
                    Table = database.LaunchConditionTable.TableName,
                    Column = "Description",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "Localizable text to display when condition fails and install must abort."
                },
                new ValidationRow
                {
                    Table = database.ListBoxTable.TableName,
                    Column = "Order",
                    Nullable = "N",
                    MinValue = 1,
                    MaxValue = short.MaxValue,
                    Description = "A positive integer used to determine the ordering of the items within one list..The integers do not have to be consecutive."
                },
                new ValidationRow
                {
                    Table = database.ListBoxTable.TableName,
                    Column = "Property",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "A named property to be tied to this item. All the items tied to the same property become part of the same ListBox."
                },
                new ValidationRow
                {
                    Table = database.ListBoxTable.TableName,
                    Column = "Text",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The visible text to be assigned to the item. Optional. If this entry or the entire column is missing, the text is the same as the value."
                },
                new ValidationRow
                {
                    Table = database.ListBoxTable.TableName,
                    Column = "Value",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "The value string associated with this item. Selecting the line will set the associated property to this value."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "Cabinet",
                    Nullable = "Y",
                    Category = "Cabinet",
                    Description = "If some or all of the files stored on the media are compressed in a cabinet, the name of that cabinet."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "DiskId",
                    Nullable = "N",
                    MinValue = 1,
                    MaxValue = short.MaxValue,
                    Description = "Primary key, integer to determine sort order for table."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "DiskPrompt",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Disk name: the visible text actually printed on the disk.  This will be used to prompt the user when this disk needs to be inserted."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "LastSequence",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "File sequence number for the last file for this media."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "Source",
                    Nullable = "Y",
                    Category = "Property",
                    Description = "The property defining the location of the cabinet file."
                },
                new ValidationRow
                {
                    Table = database.MediaTable.TableName,
                    Column = "VolumeLabel",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The label attributed to the volume."
                },
                new ValidationRow
                {
                    Table = database.PropertyTable.TableName,
                    Column = "Property",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of property, uppercase if settable by launcher or loader."
                }, 
                new ValidationRow
                {
                    Table = database.PropertyTable.TableName,
                    Column = "Value",
                    Nullable = "N",
                    Category = "Text",
                    Description = "String value for property.  Never null or empty."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Height",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "The height of the button."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Help",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The help strings used with the button. The text is optional."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Order",
                    Nullable = "N",
                    MinValue = 1,
                    MaxValue = short.MaxValue,
                    Description = "A positive integer used to determine the ordering of the items within one list..The integers do not have to be consecutive."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Property",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "A named property to be tied to this radio button. All the buttons tied to the same property become part of the same group."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Text",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The visible title to be assigned to the radio button."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Value",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "The value string associated with this button. Selecting the button will set the associated property to this value."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Width",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "The width of the button."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "X",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "The horizontal coordinate of the upper left corner of the bounding rectangle of the radio button."
                },
                new ValidationRow
                {
                    Table = database.RadioButtonTable.TableName,
                    Column = "Y",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = short.MaxValue,
                    Description = "The vertical coordinate of the upper left corner of the bounding rectangle of the radio button."
                },
                new ValidationRow
                {
                    Table = database.RegLocatorTable.TableName,
                    Column = "Key",
                    Nullable = "N",
                    Category = "RegPath",
                    Description = "The key for the registry value."
                },
                new ValidationRow
                {
                    Table = database.RegLocatorTable.TableName,
                    Column = "Name",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The registry value name."
                },
                new ValidationRow
                {
                    Table = database.RegLocatorTable.TableName,
                    Column = "Root",
                    Nullable = "N",
                    MinValue = -1,
                    MaxValue = 3,
                    Description = "The predefined root key for the registry value, one of rrkEnum."
                },
                new ValidationRow
                {
                    Table = database.RegLocatorTable.TableName,
                    Column = "Signature_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "The table key. The Signature_ represents a unique file signature and is also the foreign key in the Signature table. If the type is 0, the registry values refers a directory, and _Signature is not a foreign key."
                },
                new ValidationRow
                {
                    Table = database.RegLocatorTable.TableName,
                    Column = "Type",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = 18,
                    Description = "An integer value that determines if the registry value is a filename or a directory location or to be used as is w/o interpretation."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Foreign key into the Component table referencing component that controls the installing of the registry value."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Key",
                    Nullable = "N",
                    Category = "RegPath",
                    Description = "The key for the registry value."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Name",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The registry value name."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Registry",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key, non-localized token."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Root",
                    Nullable = "N",
                    MinValue = -1,
                    MaxValue = 3,
                    Description = "The predefined root key for the registry value, one of rrkEnum."
                },
                new ValidationRow
                {
                    Table = database.RegistryTable.TableName,
                    Column = "Value",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The registry value."
                },
                new ValidationRow
                {
                    Table = database.RemoveFileTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Foreign key referencing Component that controls the file to be removed."
                },
                new ValidationRow
                {
                    Table = database.RemoveFileTable.TableName,
                    Column = "DirProperty",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of a property whose value is assumed to resolve to the full pathname to the folder of the file to be removed."
                },
                new ValidationRow
                {
                    Table = database.RemoveFileTable.TableName,
                    Column = "FileKey",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key used to identify a particular file entry"
                },
                new ValidationRow
                {
                    Table = database.RemoveFileTable.TableName,
                    Column = "FileName",
                    Nullable = "Y",
                    Category = "WildCardFilename",
                    Description = "Name of the file to be removed."
                },
                new ValidationRow
                {
                    Table = database.RemoveFileTable.TableName,
                    Column = "InstallMode",
                    Nullable = "N",
                    Set = @"1;2;3",
                    Description = "Installation option, one of iimEnum."
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "Arguments",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Arguments for the service.  Separate by [~]."
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Required foreign key into the Component Table that controls the startup of the service"
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "Event",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = 0xbb,
                    Description = "Bit field:  Install:  0x1 = Start, 0x2 = Stop, 0x8 = Delete, Uninstall: 0x10 = Start, 0x20 = Stop, 0x80 = Delete"
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "Name",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = @"Name of a service. /, \, comma and space are invalid"
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "ServiceControl",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key, non-localized token."
                },
                new ValidationRow
                {
                    Table = database.ServiceControlTable.TableName,
                    Column = "Wait",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = 1,
                    Description = "Boolean for whether to wait for the service to fully start"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Arguments",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Arguments to include in every start of the service, passed to WinMain"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Component_",
                    Nullable = "N",
                    KeyTable = @"Component",
                    KeyColumn = 1,
                    Category = "Identifier",
                    Description = "Required foreign key into the Component Table that controls the startup of the service"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Dependencies",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Other services this depends on to start.  Separate by [~], and end with [~][~]"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Description of service."
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "DisplayName",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "External Name of the Service"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "ErrorControl",
                    Nullable = "N",
                    MinValue = -2147483647,
                    MaxValue = int.MaxValue,
                    Description = "Severity of error if service fails to start"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "LoadOrderGroup",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "LoadOrderGroup"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Name",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "Internal Name of the Service"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "Password",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "password to run service with.  (with StartName)"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "ServiceInstall",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key, non-localized token."
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "ServiceType",
                    Nullable = "N",
                    MinValue = -2147483647,
                    MaxValue = int.MaxValue,
                    Description = "Type of the service"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "StartName",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "User or object name to run service as"
                },
                new ValidationRow
                {
                    Table = database.ServiceInstallTable.TableName,
                    Column = "StartType",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = 4,
                    Description = "Type of the service"
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "FileName",
                    Nullable = "N",
                    Category = "Text",
                    Description = "The name of the file. This may contain a \"short name | long name\" pair."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "Languages",
                    Nullable = "Y",
                    Category = "Language",
                    Description = "The languages supported by the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MaxDate",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "The maximum creation date of the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MaxSize",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "The maximum size of the file. "
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MaxVersion",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The maximum version of the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MinDate",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "The minimum creation date of the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MinSize",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "The minimum size of the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "MinVersion",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The minimum version of the file."
                },
                new ValidationRow
                {
                    Table = database.SignatureTable.TableName,
                    Column = "Signature",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "The table key. The Signature represents a unique file signature."
                },
                new ValidationRow
                {
                    Table = database.TextStyleTable.TableName,
                    Column = "Color",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = 0xffffff,
                    Description = "A long integer indicating the color of the string in the RGB format (Red, Green, Blue each 0-255, RGB = R + 256*G + 256^2*B)."
                },
                new ValidationRow
                {
                    Table = database.TextStyleTable.TableName,
                    Column = "FaceName",
                    Nullable = "N",
                    Category = "Text",
                    Description = "A string indicating the name of the font used. Required. The string must be at most 31 characters long."
                },
                new ValidationRow
                {
                    Table = database.TextStyleTable.TableName,
                    Column = "Size",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = 0x7fff,
                    Description = "The size of the font used. This size is given in our units (1/12 of the system font height). Assuming that the system font is set to 12 point size, this is equivalent to the point size."
                },
                new ValidationRow
                {
                    Table = database.TextStyleTable.TableName,
                    Column = "StyleBits",
                    Nullable = "Y",
                    MinValue = 0,
                    MaxValue = 15,
                    Description = "A combination of style bits."
                },
                new ValidationRow
                {
                    Table = database.TextStyleTable.TableName,
                    Column = "TextStyle",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of the style. The primary key of this table. This name is embedded in the texts to indicate a style change."
                },
                new ValidationRow
                {
                    Table = database.UITextTable.TableName,
                    Column = "Key",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "A unique key that identifies the particular string."
                },
                new ValidationRow
                {
                    Table = database.UITextTable.TableName,
                    Column = "Text",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The localized version of the string."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "ActionProperty",
                    Nullable = "N",
                    Category = "UpperCase",
                    Description = "The property to set when a product in this set is found."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "Attributes",
                    Nullable = "N",
                    MinValue = 0,
                    MaxValue = int.MaxValue,
                    Description = "The attributes of this product set."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "Language",
                    Nullable = "Y",
                    Category = "Language",
                    Description = "A comma-separated list of languages for either products in this set or products not in this set."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "Remove",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The list of features to remove when uninstalling a product from this set.  The default is \"ALL\"."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "UpgradeCode",
                    Nullable = "N",
                    Category = "Guid",
                    Description = "The UpgradeCode GUID belonging to the products in this set."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "VersionMax",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The maximum ProductVersion of the products in this set.  The set may or may not include products with this particular version."
                },
                new ValidationRow
                {
                    Table = database.UpgradeTable.TableName,
                    Column = "VersionMin",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "The minimum ProductVersion of the products in this set.  The set may or may not include products with this particular version."
                },
                new ValidationRow
                {
                    Table = "Environment",
                    Column = "Environment",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the Environment table."
                },
                new ValidationRow
                {
                    Table = "Environment",
                    Column = "Name",
                    Nullable = "N",
                    Category = "Text",
                    Description = "The name of the environment variable."
                },
                new ValidationRow
                {
                    Table = "Environment",
                    Column = "Value",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "The value to assign to the environment variable."
                },
                new ValidationRow
                {
                    Table = "Environment",
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Component table."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "IniFile",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the IniFile table."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "FileName",
                    Nullable = "N",
                    Category = "Filename",
                    Description = "The name of the INI file. Must be a valid short or long filename."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "DirProperty",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Directory property where the INI file resides."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "Section",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Section within the INI file."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "Key",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Key within the section."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "Value",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Value to write into the INI file."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "Action",
                    Nullable = "N",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 3,
                    Description = "Action to perform on the INI entry."
                },
                new ValidationRow
                {
                    Table = "IniFile",
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Component table."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "Signature_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the IniLocator table."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "FileName",
                    Nullable = "N",
                    Category = "Filename",
                    Description = "The name of the INI file. Must be a valid short or long filename."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "Section",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Section within the INI file."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "Key",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Key within the section."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "Field",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 32767,
                    Description = "The field in the .ini line. If Field is Null or 0, then the entire line is read. This must be a non-negative number."
                },
                new ValidationRow
                {
                    Table = database.IniLocatorTable.TableName,
                    Column = "Type",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 2,
                    Description = "A value that determines whether the .ini value is a file location, a directory location, or raw .ini value."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "RemoveIniFile",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the IniFile table."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "FileName",
                    Nullable = "N",
                    Category = "Filename",
                    Description = "The name of the INI file. Must be a valid short or long filename."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "DirProperty",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Directory property where the INI file resides."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "Section",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Section within the INI file."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "Key",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Key within the section."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "Value",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Value to write into the INI file."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "Action",
                    Nullable = "N",
                    Category = "Integer",
                    MinValue = 2,
                    MaxValue = 4,
                    Set = @"2;4",
                    Description = "Action to perform on the INI entry."
                },
                new ValidationRow
                {
                    Table = "RemoveIniFile",
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Component table."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Shortcut",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the Shortcut table."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Directory_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Directory table."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Name",
                    Nullable = "N",
                    Category = "Text",
                    Description = "Name of the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Component table."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Target",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "Target path of the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Arguments",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Arguments for the shortcut target."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Description of the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Hotkey",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 65535,
                    Description = "Hotkey assigned to the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "Icon_",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Foreign key to the Icon table."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "IconIndex",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 32767,
                    Description = "Index of the icon in the file."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "ShowCmd",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 1,
                    MaxValue = 7,
                    Set = @"1;3;7",
                    Description = "Window show command for the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "WkDir",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Working directory property for the shortcut."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "DisplayResourceDLL",
                    Nullable = "Y",
                    Category = "Filename",
                    Description = "DLL containing display resources."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "DisplayResourceId",
                    Nullable = "Y",
                    Category = "Integer",
                    Description = "Resource ID for display name."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "DescriptionResourceDLL",
                    Nullable = "Y",
                    Category = "Filename",
                    Description = "DLL containing description resources."
                },
                new ValidationRow
                {
                    Table = "Shortcut",
                    Column = "DescriptionResourceId",
                    Nullable = "Y",
                    Category = "Integer",
                    Description = "Resource ID for description."
                },
                new ValidationRow
                {
                    Table = "Verb",
                    Column = "Extension_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Extension table."
                },
                new ValidationRow
                {
                    Table = "Verb",
                    Column = "Verb",
                    Nullable = "N",
                    Category = "Text",
                    Description = "The verb string (e.g., open, edit, print)."
                },
                new ValidationRow
                {
                    Table = "Verb",
                    Column = "Sequence",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 1,
                    MaxValue = 32767,
                    Description = "Sequence number for ordering verbs."
                },
                new ValidationRow
                {
                    Table = "Verb",
                    Column = "Command",
                    Nullable = "N",
                    Category = "Formatted",
                    Description = "Command line to execute when the verb is invoked."
                },
                new ValidationRow
                {
                    Table = "Verb",
                    Column = "Argument",
                    Nullable = "Y",
                    Category = "Formatted",
                    Description = "Optional arguments passed to the command."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "ProgId",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Primary key for the ProgId table."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "Parent",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Optional parent ProgId for inheritance."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "CLSID",
                    Nullable = "Y",
                    Category = "Guid",
                    Description = "Optional COM class identifier."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Friendly description of the ProgId."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "Icon_",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Foreign key to the Icon table for ProgId icon."
                },
                new ValidationRow
                {
                    Table = "ProgId",
                    Column = "IconIndex",
                    Nullable = "Y",
                    Category = "Integer",
                    MinValue = 0,
                    MaxValue = 32767,
                    Description = "Index of the icon in the file."
                },
                new ValidationRow
                {
                    Table = "Extension",
                    Column = "Extension",
                    Nullable = "N",
                    Category = "Text",
                    Description = "File extension without the leading dot."
                },
                new ValidationRow
                {
                    Table = "Extension",
                    Column = "Component_",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Foreign key to the Component table containing the executable."
                },
                new ValidationRow
                {
                    Table = "Extension",
                    Column = "ProgId_",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Foreign key to the ProgId table."
                },
                new ValidationRow
                {
                    Table = "Extension",
                    Column = "MIME_",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Optional MIME type associated with the extension."
                },
                new ValidationRow
                {
                    Table = "Extension",
                    Column = "Feature_",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "Optional foreign key to the Feature table."
                },
                new ValidationRow
                {
                    Table = "_SummaryInformationTable",
                    Column = "PropertyId",
                    Nullable = "N"
                },
                new ValidationRow
                {
                    Table = "_SummaryInformationTable",
                    Column = "Value",
                    Nullable = "N"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Category",
                    Nullable = "Y",
                    Set = @"Text;Formatted;Template;Condition;Guid;Path;Version;Language;Identifier;Binary;UpperCase;LowerCase;Filename;Paths;AnyPath;WildCardFilename;RegPath;CustomSource;Property;Cabinet;Shortcut;FormattedSDDLText;Integer;DoubleInteger;TimeDate;DefaultDir",
                    Description = "String category"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Column",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of column"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Description",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Description of column"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "KeyColumn",
                    Nullable = "Y",
                    MinValue = 1,
                    MaxValue = 32,
                    Description = "Column to which foreign key connects"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "KeyTable",
                    Nullable = "Y",
                    Category = "Identifier",
                    Description = "For foreign key, Name of table to which data must link"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "MaxValue",
                    Nullable = "Y",
                    MinValue = -2147483647,
                    MaxValue = int.MaxValue,
                    Description = "Maximum value allowed"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "MinValue",
                    Nullable = "Y",
                    MinValue = -2147483647,
                    MaxValue = int.MaxValue,
                    Description = "Minimum value allowed"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Nullable",
                    Nullable = "N",
                    Set = @"Y;N",
                    Description = "Whether the column is nullable"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Set",
                    Nullable = "Y",
                    Category = "Text",
                    Description = "Set of values that are permitted"
                },
                new ValidationRow
                {
                    Table = this.TableName,
                    Column = "Table",
                    Nullable = "N",
                    Category = "Identifier",
                    Description = "Name of table"
                },
            ]);
        }
    }
}
