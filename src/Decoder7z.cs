/*
 * Extracts every file entry of an archive stream into the destination folder, keeping each entry's
 * relative path and replacing files already there.
 */
using SharpCompress.Archives;
using SharpCompress.Common;

public static class Decoder7z
{
    public static void Decompress(Stream archive, string destinationPath)
    {
        using var archive7z = ArchiveFactory.OpenArchive(archive);

        // Directory entries are skipped, so a folder with no files in it is not created.
        foreach (var entry in archive7z.Entries.Where(e => !e.IsDirectory))
        {
            entry.WriteToDirectory(destinationPath, new ExtractionOptions()
            {
                ExtractFullPath = true,
                Overwrite = true
            });
        }
    }
}
