// Stand-in for the document repository's client libraries: drafts are the files of the draft folder named by REPOSITORY_DRAFTS_DIR, read into a listing when the client support is made and refreshed by ReReadDraftDirectory.
using System;
using System.Collections.Generic;
using System.IO;

namespace Seagull.Librarian
{
    internal class UnmanagedClientSupport : IDisposable
    {
        public UnmanagedClientSupport() => RepositoryClientSupport.ReReadDraftDirectory();
        public bool DraftExists(string path) => RepositoryClientSupport.Drafts.Contains(Path.GetFileName(path));
        public void Dispose() => RepositoryClientSupport.Drafts.Clear();
    }
    internal static class RepositoryClientSupport
    {
        internal static readonly HashSet<string> Drafts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public static void ReReadDraftDirectory()
        {
            Drafts.Clear();
            string dir = Environment.GetEnvironmentVariable("REPOSITORY_DRAFTS_DIR");
            if (dir != null && Directory.Exists(dir)) foreach (var f in Directory.GetFiles(dir)) Drafts.Add(Path.GetFileName(f));
        }
    }
}
