/*
 * One registry value to write. ToString emits its fields tab-separated in Registry column order,
 * writes the component by its key, and leaves the last field empty when no component is set.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RegistryRow
    {
        public int Root { get; set; }

        public ComponentRow? Component_ { get; set; }

        public override string ToString()
        {
            return $"{Registry}\t{Root}\t{Key}\t{Name}\t{Value}\t{Component_?.Component}";
        }

        public string Registry { get; set; } = string.Empty;

        public string Key { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;
    }

}
