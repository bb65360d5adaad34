/*
 * Declares the RemoveIniFile table's name, its eight columns with their types, and its primary
 * key. Each column lines up with a field written by RemoveIniFileRow.ToString.
 */
using System;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class RemoveIniFileTable : BaseTable<RemoveIniFileRow>
    {
        #region Protected members

        /// <inheritdoc />
        internal override string TableName => "RemoveIniFile";

        /// <inheritdoc />
        internal override string[] ColumnNames => ["RemoveIniFile", "FileName", "DirProperty", "Section", "Key", "Value", "Action", "Component_"];

        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "l255", "S72", "l96", "l128", "l255", "i2", "s128"];

        /// <inheritdoc />
        internal override string TablePrimaryKey => "RemoveIniFile";

        #endregion
    }
}
