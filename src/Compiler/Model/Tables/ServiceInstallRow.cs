/*
 * One service registration: name, display name, type, start and error-control values, load order
 * group, dependencies, account, password, arguments and description, tied to a component. ToString
 * writes the thirteen fields tab-separated in ServiceInstall column order. The component is
 * written by its key, as an empty field when null, and empty strings give empty fields.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class ServiceInstallRow
    {
        public int ServiceType { get; set; }

        public int StartType { get; set; }

        public int ErrorControl { get; set; }

        public override string ToString()
        {
            return $"{ServiceInstall}\t{Name}\t{DisplayName}\t{ServiceType}\t{StartType}\t{ErrorControl}\t{LoadOrderGroup}\t{Dependencies}\t{StartName}\t{Password}\t{Arguments}\t{Component_?.Component}\t{Description}";
        }

        public string ServiceInstall { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public string LoadOrderGroup { get; set; } = string.Empty;

        public string Dependencies { get; set; } = string.Empty;

        public string StartName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string Arguments { get; set; } = string.Empty;  

        public ComponentRow Component_ { get; set; } = new();

        public string Description { get; set; } = string.Empty;
    }
}
