// Stand-in for the shared data store's client: an in-process store that keeps folders, fields and document references in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BarTender.Managed.GlobalData
{
    public enum EGlobalDataResult { InvalidParameter = -1, Success = 0 }
    public delegate void DelegateRefreshGlobalDataFieldCacheNotify();

    public class GlobalDataClient
    {
        public static GlobalDataClient Instance { get; } = new GlobalDataClient();
        public HashSet<string> Folders { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public HashSet<string> Fields { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, HashSet<string>> References { get; } = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        public EGlobalDataResult LastAccessResult { get; private set; }
        public DelegateRefreshGlobalDataFieldCacheNotify OnCacheRefreshed { get; set; }
        public bool IsClientUpdateSuspended { get; set; }
        public bool WorkerRunning { get; private set; }
        public int FieldCount => Fields.Count;

        static string Norm(string p) => p.Trim('\\');
        static bool Under(string p, string folder) => p.StartsWith(folder + "\\", StringComparison.OrdinalIgnoreCase);

        public EGlobalDataResult IsDatastoreAvailable(bool testAccess) => LastAccessResult = EGlobalDataResult.Success;
        public EGlobalDataResult IsSupportedByCurrentDatabaseVersion() => LastAccessResult = EGlobalDataResult.Success;
        public bool WaitForCacheManagerResume() => true;
        public bool TestAndSetConnectionChangeNotify() => false;
        public bool FieldExists(string name) => Fields.Contains(Norm(name));

        public EGlobalDataResult CreatePath(string path)
        {
            var parts = Norm(path).Split('\\');
            for (int i = 1; i <= parts.Length; i++) Folders.Add(string.Join("\\", parts, 0, i));
            return EGlobalDataResult.Success;
        }

        public EGlobalDataResult DeleteFolderAndContents(string folder, bool waitForRefresh)
        {
            folder = Norm(folder);
            if (!Folders.Contains(folder)) return EGlobalDataResult.InvalidParameter;
            Folders.RemoveWhere(f => f.Equals(folder, StringComparison.OrdinalIgnoreCase) || Under(f, folder));
            Fields.RemoveWhere(f => Under(f, folder));
            if (waitForRefresh) OnCacheRefreshed?.Invoke();
            return EGlobalDataResult.Success;
        }

        EGlobalDataResult Relocate(string from, string to)
        {
            if (!Folders.Contains(from) || Folders.Contains(to)) return EGlobalDataResult.InvalidParameter;
            string Move(string p) => to + p.Substring(from.Length);
            foreach (var set in new[] { Folders, Fields })
            {
                var moved = set.Where(p => p.Equals(from, StringComparison.OrdinalIgnoreCase) || Under(p, from)).ToList();
                foreach (var p in moved) { set.Remove(p); set.Add(Move(p)); }
            }
            foreach (var refs in References.Values)
                foreach (var p in refs.Where(p => Under(p, from)).ToList()) { refs.Remove(p); refs.Add(Move(p)); }
            return EGlobalDataResult.Success;
        }

        public EGlobalDataResult MoveFolder(string oldPath, string newPath, string folderName)
        {
            string to = Norm(Norm(newPath) + "\\" + folderName);
            if (!Folders.Contains(Norm(newPath)) && Norm(newPath).Length > 0) return EGlobalDataResult.InvalidParameter;
            return Relocate(Norm(Norm(oldPath) + "\\" + folderName), to);
        }

        public EGlobalDataResult RenameFolder(string fullPathToFolder, string newFolderName)
        {
            string from = Norm(fullPathToFolder);
            int cut = from.LastIndexOf('\\');
            return Relocate(from, (cut < 0 ? "" : from.Substring(0, cut + 1)) + newFolderName);
        }

        public EGlobalDataResult RenameReference(string oldName, string newName)
        {
            foreach (var refs in References.Values)
                if (refs.Remove(Norm(oldName))) refs.Add(Norm(newName));
            return EGlobalDataResult.Success;
        }

        public EGlobalDataResult RemoveDeadReferences(string documentName, List<string> fieldsInUse)
        {
            if (References.TryGetValue(documentName, out var refs)) refs.RemoveWhere(f => !fieldsInUse.Contains(f, StringComparer.OrdinalIgnoreCase));
            return EGlobalDataResult.Success;
        }

        public EGlobalDataResult RemoveAllReferences()
        {
            References.Clear();
            return EGlobalDataResult.Success;
        }

        public void StartWorker(int id) { WorkerRunning = true; OnCacheRefreshed?.Invoke(); }
        public void StopWorker() => WorkerRunning = false;
    }
}
