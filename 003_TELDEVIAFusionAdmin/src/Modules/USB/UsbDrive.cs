/*
 * Represents one mounted drive path. A FileSystemWatcher on that directory turns file size changes
 * into FilesChangedEvent, Connect and Disconnect toggle IsConnected, and GetAllFilesOfType lists
 * the top-level files that have a given extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELDEVIA.Fusion.Core.Interfaces;
using TELDEVIA.Fusion.Core.Logging;

namespace TELDEVIA.Fusion.Admin.Modules.USB
{
    public class UsbDrive
    {
        public string Path { get; }

        public UsbDrive(string fullPath)
        {
            Path = fullPath;
            // FileSystemWatcher rejects a directory that does not exist, so the constructor throws
            // for a missing path. The watcher raises its events on a thread-pool thread, so
            // FilesChangedEvent handlers run there too.
            var watcher = new FileSystemWatcher(fullPath)
            {
                Filter = "*.*",
                EnableRaisingEvents = true,
                NotifyFilter = NotifyFilters.Size, 
            };
            watcher.Changed += Watcher_Changed;
        }

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            OnFilesChanged();
        }

        public virtual void Connect()
        {
            IsConnected = true;
        }

        public virtual void Disconnect()
        {
            IsConnected = false;
        }

        public bool IsConnected { get; private set; }

        /// <summary>
        /// Returns bare file names from the top directory only. The extension must include the dot
        /// and matches without regard to case, so ".swu" finds "A.SWU"; any error, such as the
        /// drive being removed, gives an empty list.
        /// </summary>
        public List<string> GetAllFilesOfType(string extension)
        {
            List<string> files;
            try
            {
                var allFiles = Directory.GetFiles(Path).ToList();
                files = new List<string>();

                foreach (var file in allFiles)
                {
                    var foundType = System.IO.Path.GetExtension(file);
                    if (foundType != null && foundType.Equals(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        files.Add(System.IO.Path.GetFileName(file));
                    }
                }
            }
            catch
            {
                files = new List<string>();
            }
            return files;
        }

        #region Events

        public event VoidHandler FilesChangedEvent;
        protected virtual void OnFilesChanged()
        {
            FilesChangedEvent?.Invoke();
        }

        #endregion
    }
}
