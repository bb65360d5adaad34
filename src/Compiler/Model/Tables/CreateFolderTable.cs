/*
 * Pairs a directory with a component so that the folder is created when the component installs.
 * The inherited Load does nothing, so rows are added by other tables such as EnvironmentTable.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class CreateFolderRow
    {
        public DirectoryRow Directory_ { get; set; } = new DirectoryRow();
        public ComponentRow Component_ { get; set; } = new ComponentRow();
        public override string ToString()
        {
            return Directory_.Directory + "\t" + Component_.Component;
        }
    }

    internal class CreateFolderTable : BaseTable<CreateFolderRow>
    {
        internal override string TableName => "CreateFolder";
        internal override string[] ColumnNames => [ "Directory_" , "Component_" ];
        internal override string[] ColumnTypes => [ "s72" , "s72" ];
        internal override string TablePrimaryKey => "Directory_\tComponent_";
    }
}
