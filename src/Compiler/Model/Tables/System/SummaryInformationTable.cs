/*
 * Builds the summary-information rows of the generated installer database. Each row pairs a
 * SummaryInfoProperties id with a text value, and ToString renders it as a tab-separated line in
 * ColumnNames order. Load fills the table from the project's Package settings, the environment and
 * fixed defaults, then writes a trace line.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Compiler.Model.Tables.System
{
    /// <summary>
    /// One summary property; ToString writes PropertyId as its integer value, not its enum name,
    /// followed by a tab and the value.
    /// </summary>
    internal class SummaryInformationRow
    {
        public SummaryInfoProperties PropertyId { get; set; }

        public string Value { get; set; } = string.Empty;

        public override string ToString()
        {
            return $"{(int)PropertyId}\t{Value}";
        }
    }

    internal class SummaryInformationTable : BaseTable<SummaryInformationRow>
    {
        internal override string TableName => "_SummaryInformation";

        internal override string[] ColumnNames => ["PropertyId", "Value"];

        /// <summary>
        /// In Windows Installer column-type codes, i2 is a 2-byte integer and l255 a localizable
        /// string of up to 255 characters, paired by position with ColumnNames.
        /// </summary>
        internal override string[] ColumnTypes => ["i2", "l255"];

        internal override string TablePrimaryKey => "PropertyId";

        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            // Comments falls back to the generated sentence only when SummaryComments is null, so
            // an empty string is kept as is. A null SummaryKeywords leaves Keywords as "Installer
            // " with its trailing space. When Package.Id is null or Guid.Empty, RevisionNumber
            // gets a new Guid on every build, so such builds never share one. The three timestamps
            // each read UtcNow separately and use the yyyy/MM/dd HH:mm:ss format.
            // CreatingApplication gains the free-license note whenever Program.Licensed is false.
            Rows.AddRange(
            [
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Codepage, Value = "1252" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Title, Value = "Installation Database" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Subject, Value = project.Package.ProductName },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Author, Value = project.Package.Manufacturer },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Keywords, Value = "Installer " + project.Package.SummaryKeywords },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Comments, Value = project.Package.SummaryComments ?? $"This MSI package contains the files and logic to install {project.Package.ProductName}." },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Template, Value = "x64;1033" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.LastSavedBy, Value = Environment.UserName ?? "Unknown" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.RevisionNumber, Value = (project.Package.Id == null || project.Package.Id == Guid.Empty) ? Guid.NewGuid().ToMsiGuid() : project.Package.Id.Value.ToMsiGuid() },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.LastPrinted, Value = $"{DateTime.UtcNow:yyyy/MM/dd HH:mm:ss}" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.CreateTimeDate, Value = $"{DateTime.UtcNow:yyyy/MM/dd HH:mm:ss}" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.LastSaveTimeDate, Value = $"{DateTime.UtcNow:yyyy/MM/dd HH:mm:ss}" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.PageCount, Value = "405" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.WordCount, Value = $"{(int)SummaryInfoWordCoundAttributes.SourceCompressed}" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.CharacterCount, Value = "0" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.CreatingApplication, Value = $"PelbeTor {Program.PelbeTorVersion}{(Program.Licensed ? "" : " (Free license: for free and non-commercial projects only)")}" },
                new SummaryInformationRow { PropertyId = SummaryInfoProperties.Security, Value = "2" }
            ]);

            // Unlike the stored timestamps, this trace uses local time.
            Log.Trace($"_SummaryInformation Loaded at '{DateTime.Now:yyyy/MM/dd HH:mm:ss}'", true);
        }

    }
}
