/*
 * One INI-entry removal row. LoadFrom builds it from an IniFileRow by copying the key, file,
 * directory, section, entry key, value and component, and it sets Action to 2. ToString writes the
 * fields tab-separated in RemoveIniFile column order.
 */
using System;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class RemoveIniFileRow
    {
        public int Action { get; set; }

        public override string ToString()
        {
            return $"{RemoveIniFile}\t{FileName}\t{DirProperty}\t{Section}\t{Key}\t{Value}\t{Action}\t{Component_?.Component}";
        }

        /// <summary>
        /// The component reference is taken from the source row, so the removal belongs to the same
        /// component as the INI entry it undoes.
        /// </summary>
        public static RemoveIniFileRow LoadFrom(IniFileRow iniFileRow) => new()
        {
            RemoveIniFile = iniFileRow.IniFile,
            FileName = iniFileRow.FileName,
            DirProperty = iniFileRow.DirProperty,
            Section = iniFileRow.Section,
            Key = iniFileRow.Key,
            Value = iniFileRow.Value,
            Action = 2, // msidbIniFileActionRemoveLine
            Component_ = iniFileRow.Component_
        };

        public string RemoveIniFile { get; set; } = string.Empty;

        public string FileName { get; set; } = string.Empty;

        public string DirProperty { get; set; } = string.Empty;

        public string Section { get; set; } = string.Empty;

        public string Key { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public ComponentRow Component_ { get; set; } = new();
    }
}
