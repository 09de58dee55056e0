// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Compression = System.IO.Compression;

namespace Telerik.WinControls.Zip
{
    /// <summary>A zip file opened for reading.</summary>
    public class ZipArchive : IDisposable
    {
        /// <summary>
        /// The constructor is internal in this stub, so an archive is opened only through
        /// ZipFile.OpenRead, whereas Telerik's ZipArchive is built directly from a Stream.
        /// </summary>
        internal ZipArchive(Compression.ZipArchive archive)
        {
            Archive = archive;
            Entries = archive.Entries.Select(e => new ZipArchiveEntry(e)).ToList();
        }

        internal Compression.ZipArchive Archive { get; }

        public IEnumerable<ZipArchiveEntry> Entries { get; }

        public void Dispose() => Archive.Dispose();
    }

    public class ZipArchiveEntry
    {
        internal ZipArchiveEntry(Compression.ZipArchiveEntry entry)
        {
            Entry = entry;
        }

        internal Compression.ZipArchiveEntry Entry { get; }

        public string FullName => Entry.FullName;
        public string Name => Entry.Name;
    }
}

namespace Telerik.WinControls.Zip.Extensions
{
    public static class ZipFile
    {
        public static void CreateFromDirectory(string sourceDirectoryName, string destinationArchiveFileName)
        {
            Compression.ZipFile.CreateFromDirectory(sourceDirectoryName, destinationArchiveFileName);
        }

        public static ZipArchive OpenRead(string archiveFileName)
        {
            return new ZipArchive(Compression.ZipFile.OpenRead(archiveFileName));
        }

        public static void ExtractToFile(this ZipArchiveEntry source, string destinationFileName)
        {
            ExtractToFile(source, destinationFileName, false);
        }

        public static void ExtractToFile(this ZipArchiveEntry source, string destinationFileName, bool overwrite)
        {
            Compression.ZipFileExtensions.ExtractToFile(source.Entry, destinationFileName, overwrite);
        }
    }
}
