// Replacement for EasyStorage (not available): a save device is a folder under the user's data
// folder (a sub-folder per player for a player device); files are really written and read.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public delegate void FileAction(Stream stream);

    public enum Language
    {
        English
    }

    public static class EasyStorageSettings
    {
        /// <summary>The languages of the device prompts; there are no prompts here to word.</summary>
        public static void SetSupportedLanguages(params Language[] languages) { }
    }

    public enum SaveDeviceEventResponse
    {
        Nothing,
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        bool FileExists(string containerName, string fileName);

        void Save(string containerName, string fileName, FileAction saveAction);

        void Load(string containerName, string fileName, FileAction loadAction);
    }

    public abstract class SaveDevice : IGameComponent, IAsyncSaveDevice
    {
        private readonly string _folder;

        protected SaveDevice(string folder) { _folder = folder; }

        /// <summary>True once the player has chosen the device.</summary>
        public bool IsReady { get; private set; }

        // There is one device and nothing to pull out, so these are never raised here.
#pragma warning disable CS0067
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;

        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
#pragma warning restore CS0067

        public void Initialize() { }

        /// <summary>There is one device to choose, so it is chosen at once.</summary>
        public void PromptForDevice() { IsReady = true; }

        private string PathOf(string containerName, string fileName)
        {
            string data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify);
            return Path.Combine(data, "EasyStorage", _folder, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName) { return File.Exists(PathOf(containerName, fileName)); }

        public void Save(string containerName, string fileName, FileAction saveAction)
        {
            string path = PathOf(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Stream stream = File.Create(path))
                saveAction(stream);
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (Stream stream = File.OpenRead(PathOf(containerName, fileName)))
                loadAction(stream);
        }
    }

    public class SharedSaveDevice : SaveDevice
    {
        public SharedSaveDevice() : base("Shared") { }
    }

    public class PlayerSaveDevice : SaveDevice
    {
        public PlayerSaveDevice(PlayerIndex player) : base("Player" + player) { }
    }
}
