/*
 * Supplies the user-interface strings of the installer database as pairs of key and text. Load
 * appends the same 51 rows whatever project is built: size unit labels, feature-menu entries,
 * messages for selection changes, cost and progress templates, and volume-cost column headings.
 * These texts are what the end user reads, so any wording change shows up directly in the
 * installer's UI.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui
{
    /// <summary>
    /// Name, column layout and primary key come from BaseTable overrides. Its content is constant
    /// and is not derived from the project or the database.
    /// </summary>
    internal class UITextTable : BaseTable<UITextRow>
    {
        /// <summary>
        /// Emitted verbatim as the table name, alongside ColumnNames and ColumnTypes.
        /// </summary>
        internal override string TableName => "UIText";

        /// <summary>
        /// Pairs by position with ColumnTypes: Key is first, then Text.
        /// </summary>
        internal override string[] ColumnNames => ["Key", "Text"];

        /// <summary>
        /// In Windows Installer column-type codes, s72 is a required string of up to 72 characters.
        /// L255 is a localizable string of up to 255 characters that may be null, which is why
        /// AbsentPath can carry an empty text. Keys or texts longer than these limits would not fit
        /// the columns.
        /// </summary>
        internal override string[] ColumnTypes => ["s72", "L255"];

        /// <summary>
        /// Key is the primary key, so each key may appear only once. All 51 keys below are
        /// distinct, and any added row needs a new key.
        /// </summary>
        internal override string TablePrimaryKey => "Key";

        /// <summary>
        /// Builds each row from literals with no lookups or branches, so every call appends
        /// identical content.
        /// </summary>
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            // Texts with [1] to [4] are templates whose numbered fields are filled in when the
            // text is shown. As the wording shows, [1] is the feature's own cost, [2] of [3] are
            // the selected and total subfeature counts, and [4] is the subfeatures' cost.
            // TimeRemaining puts each unit and its number in braces as a section of its own.
            // NewFolder holds two names joined by a pipe. Each Sel<From><To> key describes a
            // feature moving from one install state to another. Keys are in ordinal order, which
            // places the lowercase bytes after all the capitalised keys.
            Rows.AddRange(
                [
                    new UITextRow { Key = "AbsentPath", Text = "" },
                    new UITextRow { Key = "GB", Text = "GB" },
                    new UITextRow { Key = "KB", Text = "KB" },
                    new UITextRow { Key = "MB", Text = "MB" },
                    new UITextRow { Key = "MenuAbsent", Text = "Entire feature will be unavailable" },
                    new UITextRow { Key = "MenuAdvertise", Text = "Feature will be installed when required" },
                    new UITextRow { Key = "MenuAllCD", Text = "Entire feature will be installed to run from CD" },
                    new UITextRow { Key = "MenuAllLocal", Text = "Entire feature will be installed on local hard drive" },
                    new UITextRow { Key = "MenuAllNetwork", Text = "Entire feature will be installed to run from network" },
                    new UITextRow { Key = "MenuCD", Text = "Will be installed to run from CD" },
                    new UITextRow { Key = "MenuLocal", Text = "Will be installed on local hard drive" },
                    new UITextRow { Key = "MenuNetwork", Text = "Will be installed to run from network" },
                    new UITextRow { Key = "NewFolder", Text = "Folder|New Folder" },
                    new UITextRow { Key = "ScriptInProgress", Text = "Gathering required information..." },
                    new UITextRow { Key = "SelAbsentAbsent", Text = "This feature will remain uninstalled" },
                    new UITextRow { Key = "SelAbsentAdvertise", Text = "This feature will be set to be installed when required" },
                    new UITextRow { Key = "SelAbsentCD", Text = "This feature will be installed to run from CD" },
                    new UITextRow { Key = "SelAbsentLocal", Text = "This feature will be installed on the local hard drive" },
                    new UITextRow { Key = "SelAbsentNetwork", Text = "This feature will be installed to run from the network" },
                    new UITextRow { Key = "SelAdvertiseAbsent", Text = "This feature will become unavailable" },
                    new UITextRow { Key = "SelAdvertiseAdvertise", Text = "Will be installed when required" },
                    new UITextRow { Key = "SelAdvertiseCD", Text = "This feature will be available to run from CD" },
                    new UITextRow { Key = "SelAdvertiseLocal", Text = "This feature will be installed on your local hard drive" },
                    new UITextRow { Key = "SelAdvertiseNetwork", Text = "This feature will be available to run from the network" },
                    new UITextRow { Key = "SelCDAbsent", Text = "This feature will be uninstalled completely, you won't be able to run it from CD" },
                    new UITextRow { Key = "SelCDAdvertise", Text = "This feature will change from run from CD state to set to be installed when required" },
                    new UITextRow { Key = "SelCDCD", Text = "This feature will remain to be run from CD" },
                    new UITextRow { Key = "SelCDLocal", Text = "This feature will change from run from CD state to be installed on the local hard drive" },
                    new UITextRow { Key = "SelChildCostNeg", Text = "This feature frees up [1] on your hard drive." },
                    new UITextRow { Key = "SelChildCostPos", Text = "This feature requires [1] on your hard drive." },
                    new UITextRow { Key = "SelCostPending", Text = "Compiling cost for this feature..." },
                    new UITextRow { Key = "SelLocalAbsent", Text = "This feature will be completely removed" },
                    new UITextRow { Key = "SelLocalAdvertise", Text = "This feature will be removed from your local hard drive, but will be set to be installed when required" },
                    new UITextRow { Key = "SelLocalCD", Text = "This feature will be removed from your local hard drive, but will be still available to run from CD" },
                    new UITextRow { Key = "SelLocalLocal", Text = "This feature will remain on your local hard drive" },
                    new UITextRow { Key = "SelLocalNetwork", Text = "This feature will be removed from your local hard drive, but will be still available to run from the network" },
                    new UITextRow { Key = "SelNetworkAbsent", Text = "This feature will be uninstalled completely, you won't be able to run it from the network" },
                    new UITextRow { Key = "SelNetworkAdvertise", Text = "This feature will change from run from network state to set to be installed when required" },
                    new UITextRow { Key = "SelNetworkLocal", Text = "This feature will change from run from network state to be installed on the local hard drive" },
                    new UITextRow { Key = "SelNetworkNetwork", Text = "This feature will remain to be run from the network" },
                    new UITextRow { Key = "SelParentCostNegNeg", Text = "This feature frees up [1] on your hard drive. It has [2] of [3] subfeatures selected. The subfeatures free up [4] on your hard drive." },
                    new UITextRow { Key = "SelParentCostNegPos", Text = "This feature frees up [1] on your hard drive. It has [2] of [3] subfeatures selected. The subfeatures require [4] on your hard drive." },
                    new UITextRow { Key = "SelParentCostPosNeg", Text = "This feature requires [1] on your hard drive. It has [2] of [3] subfeatures selected. The subfeatures free up [4] on your hard drive." },
                    new UITextRow { Key = "SelParentCostPosPos", Text = "This feature requires [1] on your hard drive. It has [2] of [3] subfeatures selected. The subfeatures require [4] on your hard drive." },
                    new UITextRow { Key = "TimeRemaining", Text = "Time remaining:{ [1] minutes}{ [2] seconds}" },
                    new UITextRow { Key = "VolumeCostAvailable", Text = "Available" },
                    new UITextRow { Key = "VolumeCostDifference", Text = "Difference" },
                    new UITextRow { Key = "VolumeCostRequired", Text = "Required" },
                    new UITextRow { Key = "VolumeCostSize", Text = "Disk Size" },
                    new UITextRow { Key = "VolumeCostVolume", Text = "Volume" },
                    new UITextRow { Key = "bytes", Text = "bytes" }
                ]
            );
        }
    }
}
