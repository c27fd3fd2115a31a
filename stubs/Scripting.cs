// Zastępstwo (stub) komponentu COM "Microsoft Scripting Runtime" (scrrun.dll, przestrzeń Scripting),
// niedostępnego poza Windows. Tylko składowe wołane przez MergePdfFile; prawdziwa praca na System.IO.
using System;
using System.IO;
using System.Text;

namespace Scripting
{
    public enum IOMode
    {
        ForReading = 1,
        ForWriting = 2,
        ForAppending = 8
    }

    public enum Tristate
    {
        TristateFalse = 0
    }

    public class FileSystemObject
    {
        // TristateFalse: plik w stronie kodowej systemu, tutaj UTF-8 bez BOM
        private static readonly Encoding SystemEncoding = new UTF8Encoding(false);

        public bool FileExists(string FileSpec)
        {
            return System.IO.File.Exists(FileSpec);
        }

        public bool FolderExists(string FolderSpec)
        {
            return Directory.Exists(FolderSpec);
        }

        public void CopyFile(string Source, string Destination, bool OverWriteFiles)
        {
            System.IO.File.Copy(Source, Destination, OverWriteFiles);
        }

        public void DeleteFile(string FileSpec, bool Force)
        {
            // Force is ignored and a missing file passes silently here, whereas the COM method
            // raises an error when no file matches.
            System.IO.File.Delete(FileSpec);
        }

        public void CreateFolder(string Path)
        {
            // An existing folder is no error here and missing parent folders are made too, whereas
            // the COM method fails in both cases.
            Directory.CreateDirectory(Path);
        }

        public File GetFile(string FilePath)
        {
            return new File(new FileInfo(FilePath));
        }

        public string GetParentFolderName(string Path)
        {
            return System.IO.Path.GetDirectoryName(Path);
        }

        public TextStream OpenTextFile(string FileName, IOMode IOMode, bool Create, Tristate Format)
        {
            if (!Create && !System.IO.File.Exists(FileName))
            {
                throw new FileNotFoundException("File not found", FileName);
            }
            if (IOMode == IOMode.ForReading)
            {
                return new TextStream(new StreamReader(FileName, SystemEncoding));
            }
            return new TextStream(new StreamWriter(FileName, IOMode == IOMode.ForAppending, SystemEncoding));
        }
    }

    public class FileSystemObjectClass : FileSystemObject
    {
    }

    public class File
    {
        private readonly FileInfo mInfo;

        internal File(FileInfo oInfo)
        {
            if (!oInfo.Exists)
            {
                throw new FileNotFoundException("File not found", oInfo.FullName);
            }
            mInfo = oInfo;
        }

        public object Size { get { return mInfo.Length; } }
        public string Name { get { return mInfo.Name; } }
        public string Path { get { return mInfo.FullName; } }
        public DateTime DateCreated { get { return mInfo.CreationTime; } }
    }

    public class TextStream
    {
        private readonly StreamReader mReader;
        private readonly StreamWriter mWriter;

        internal TextStream(StreamReader oReader) { mReader = oReader; }
        internal TextStream(StreamWriter oWriter) { mWriter = oWriter; }

        public bool AtEndOfStream { get { return mReader.EndOfStream; } }

        public string ReadLine()
        {
            return mReader.ReadLine();
        }

        public void WriteLine(string Text)
        {
            mWriter.Write(Text + "\r\n");
        }

        public void Close()
        {
            if (mReader != null) mReader.Close();
            if (mWriter != null) mWriter.Close();
        }
    }
}
