/*
 * Watches the one file the notepad has open. When that file is written, created or renamed onto
 * on disk it raises OnFileChange (on a worker thread; StNotepadForm.FileHasChanged only sets a
 * flag). EnableWatcher false stops the watching, so the notepad's own Save is not reported.
 */
using System;
using System.IO;

namespace StNotepad
{
    internal class FileWatcherClass : IDisposable
    {
        public delegate void FileChange(object sender, FileSystemEventArgs e);

        public event FileChange OnFileChange;

        private readonly FileSystemWatcher watcher;

        public FileWatcherClass(string path)
        {
            string fullPath = Path.GetFullPath(path);
            watcher = new FileSystemWatcher(Path.GetDirectoryName(fullPath), Path.GetFileName(fullPath));
            watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
            watcher.Changed += Watcher_Changed;
            watcher.Created += Watcher_Changed;
            watcher.Renamed += Watcher_Changed;
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>Whether changes are reported; false stops the watching until it is set true again.</summary>
        public bool EnableWatcher
        {
            get { return watcher.EnableRaisingEvents; }
            set { watcher.EnableRaisingEvents = value; }
        }

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // A rename away from the watched name is not a change of the file's text.
            if (e.ChangeType == WatcherChangeTypes.Renamed && !string.Equals(e.Name, watcher.Filter))
                return;
            FileChange handler = OnFileChange;
            if (handler != null)
                handler(this, e);
        }

        public void Dispose()
        {
            watcher.EnableRaisingEvents = false;
            watcher.Dispose();
        }
    }
}
