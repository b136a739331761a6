using System.IO;
using UnityEngine;
using System;

namespace Custom.Utils{

    public class FileWriterUtil : IDisposable
    {
        
        private StreamWriter writer;
        private string filePath;
        private string baseFilesPath;
        private string fileExtension;

        /// <summary>
        /// While a rename is in progress, WriteLine collects lines here instead of writing to the
        /// closed writer.
        /// </summary>
        private bool isRenameInProgress = false;
        private string linesDuringRename = "";

        /// <summary>
        /// Opens baseFilesPath + fileName + fileExtension for appending, creating the folder.
        /// </summary>
        public FileWriterUtil(string baseFilesPath, string fileName, string fileExtension)
        {
            this.baseFilesPath = baseFilesPath;
            this.fileExtension = fileExtension;
            CreatePathIfNotExists(baseFilesPath);
            filePath = GetFilePath(fileName);
            Open();
        }

        /// <summary>
        /// Each line reaches the file as it is written.
        /// </summary>
        private void Open()
        {
            writer = File.AppendText(filePath);
            writer.AutoFlush = true;
        }

		public void WriteLine(string data)
        {
            if (isRenameInProgress)
            {
                linesDuringRename += data + "\r\n";
            }
            else
            {
                // Throws if Close or Dispose has run and no rename has reopened the writer.
                writer.WriteLine(data);
            }
        }

        public void WriteLineCsv(params string[] logMsgs){
            WriteLine(GetCsvLine(logMsgs));
        }

        /// <summary>
        /// Values are joined as they are, with no quoting, so a comma inside a value adds an extra
        /// column.
        /// </summary>
        public static string GetCsvLine(params string[] logMsgs){
            return string.Join(",", logMsgs);
        }

        public void CreatePathIfNotExists(string path)
        {
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

		/// <summary>
		/// Closes the file, moves it to the new name, and reopens it for appending. Lines that
		/// arrived in between are then written. When the move fails (the name is taken), the file
		/// is reopened under its old name and the error goes on to the caller.
		/// </summary>
		public void RenameFile(string newFileName)
        {
            isRenameInProgress = true;

            Close();

            var newFilePath = GetFilePath(newFileName);
            try
            {
                File.Move(filePath, newFilePath);
                filePath = newFilePath;
            }
            finally
            {
                isRenameInProgress = false;
                Open();
                // The buffered lines already end with "\r\n".
                writer.Write(linesDuringRename);
                linesDuringRename = "";
            }
        }

        #region IDisposable
        public void Dispose()
        {
            if (writer != null)
            {    
                writer.Dispose();
                writer = null;
            }
        }
#endregion
		/// <summary>
		/// Close and Dispose both set writer to null, so a second call to either does nothing.
		/// </summary>
		public void Close()
        {
            if (writer != null)
            {    
                writer.Flush();
                writer.Close();
                writer = null;
            }
        }
        
        /// <summary>
        /// No separator is inserted. For example, "logs/" + "run1" + ".txt" gives "logs/run1.txt",
        /// so baseFilesPath must end with a separator.
        /// </summary>
        private string GetFilePath(string fileName)
        {
            return baseFilesPath + fileName + fileExtension;
        }
    }
}
