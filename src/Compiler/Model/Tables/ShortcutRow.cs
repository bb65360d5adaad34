/*
 * One shortcut: its folder, name, target, arguments, description, icon and display options, tied
 * to a component. ToString writes the sixteen fields tab-separated in Shortcut column order, with
 * the directory and component by their keys. Nullable numbers that are null produce empty fields,
 * which leaves those optional columns blank.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class ShortcutRow
    {
        public int? Hotkey { get; set; }

        public int? IconIndex { get; set; }

        public int? ShowCmd { get; set; }

        public int? DisplayResourceId { get; set; }

        public int? DescriptionResourceId { get; set; }

        public override string ToString()
        {
            return $"{Shortcut}\t{Directory_.Directory}\t{Name}\t{Component_.Component}\t{Target}\t{Arguments}\t{Description}\t{Hotkey}\t{Icon_}\t{IconIndex}\t{ShowCmd}\t{WkDir}\t{DisplayResourceDLL}\t{DisplayResourceId}\t{DescriptionResourceDLL}\t{DescriptionResourceId}";
        }

        public string Shortcut { get; set; } = string.Empty;

        public DirectoryRow Directory_ { get; set; } = new();

        public string Name { get; set; } = string.Empty;

        public ComponentRow Component_ { get; set; } = new();

        public string Target { get; set; } = string.Empty;

        public string Arguments { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string Icon_ { get; set; } = string.Empty;

        public string WkDir { get; set; } = string.Empty;
        
        public string DisplayResourceDLL { get; set; } = string.Empty;

        public string DescriptionResourceDLL { get; set; } = string.Empty;
    }

}
