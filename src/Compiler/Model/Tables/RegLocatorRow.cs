/*
 * One registry search entry. ToString writes its fields tab-separated in RegLocator column order,
 * with the Type flags written as their combined integer value.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RegLocatorRow
    {
        public int Root { get; set; }

        public RegLocatorType Type { get; set; }

        public override string ToString()
        {
            return $"{Signature_}\t{Root}\t{Key}\t{Name}\t{(int)Type}";
        }
        public string Signature_ { get; set; } = string.Empty;

        public string Key { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;
    }

}
