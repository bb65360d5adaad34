/*
 * One service control entry: the service name, the events to act on, arguments, the wait value and
 * the component. ToString writes them tab-separated in ServiceControl column order, with the
 * component by its key.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class ServiceControlRow
    {
        public int Event { get; set; }

        public int Wait { get; set; }

        public override string ToString()
        {
            return $"{ServiceControl}\t{Name}\t{Event}\t{Arguments}\t{Wait}\t{Component_?.Component}";
        }

        public string ServiceControl { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;  

        public string Arguments { get; set; } = string.Empty; 

        public ComponentRow Component_ { get; set; } = new();
    }
}
