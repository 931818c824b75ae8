/*
 * Saves and loads whole text files in the device's documents folder through a small interface.
 * GetPlatform always returns the Android implementation, which joins each file name onto the
 * MyDocuments path for both reading and writing.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace LordsMobile_calk
{
    public class FileWorker
    {
        public static IFileWorker GetPlatform()
        {
            return new FileWorkerAndroid();
        }
        
        public interface IFileWorker
        {
            Task SaveTextAsync(string filename, string text);
            Task<string> LoadTextAsync(string filename);
        }
    }

    public class FileWorkerAndroid : FileWorker.IFileWorker
    {
        public async Task<string> LoadTextAsync(string filename)
        {
            // Reads the whole file in one call. File.OpenText throws if the file does not exist,
            // so callers must handle a first run before anything was saved.
            using (StreamReader sr = File.OpenText(GetFilePath(filename)))
            {
                return sr.ReadToEnd();
            }
        }

        public async Task SaveTextAsync(string filename, string text)
        {
            var filePath = GetFilePath(filename);
            // File.CreateText creates the file or truncates an existing one, so each save replaces
            // the earlier contents completely.
            using (StreamWriter swriter = File.CreateText(filePath))
            {
                await swriter.WriteAsync(text);
            }
        }

        private string GetFilePath(string filename)
        {
            return Path.Combine(GetDocsPath(), filename);
        }

        private string GetDocsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }
}
