/*
 * Static helpers that write text, batch, C#, SQL, binary-serialized and raw byte files, launch a
 * batch file, copy a file, list a directory's file names and read a file into one string. Most
 * paths are built by plain string concatenation of filepath, filename and an extension constant,
 * so filepath must already end with a directory separator; only CopyTo uses Path.Combine. The TXT,
 * BAT, DAT and ZIP writers first call __IsExistFile and return false instead of overwriting, while
 * the CS and SQL writers always produce a fresh file.
 */
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Api
{    
    public static class UtilFile
    {
        /// <summary>
        /// Extensions appended to the caller's file name, so callers pass names without them; for
        /// example, filename "log" becomes "log.txt".
        /// </summary>
        private const string batch          = ".bat";
        private const string txt            = ".txt";
        private const string cs             = ".cs";
        private const string sql            = ".sql";
        private const string dat            = ".dat";
        private const string zip            = ".zip";
               
        /// <summary>
        /// 파일 존재 유무 체크
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        private static bool __IsExistFile(string filepath, string filename)
        {
            // With an empty filepath this reports false, so the writers then write to the bare
            // file name relative to the current directory; otherwise the path is filepath +
            // filename with no separator inserted.
            if (string.IsNullOrEmpty(filepath) == true || string.IsNullOrEmpty(filename) == true)
                return false;

            if (true == File.Exists(filepath + filename))
                return true;

            return false;
        }
        #region Create File
        // TXT 파일 생성
        public static bool CreateFile_TXT(string filepath, string filename, string contents)
        {
            if (__IsExistFile(filepath, filename + txt) == true)
                return false;

            // Passing Encoding.UTF8 makes File.WriteAllText emit a byte order mark at the start of
            // the file.
            File.WriteAllText(filepath + filename + txt, contents, System.Text.Encoding.UTF8);
            return true;
        }
        // BAT 파일 생성
        public static bool CreateFile_BAT(string filepath, string filename, string contents)
        {
            if (__IsExistFile(filepath, filename + batch) == true)
                return false;

            // Without an encoding argument, File.WriteAllText writes UTF-8 with no byte order
            // mark.
            File.WriteAllText(filepath + filename + batch, contents);
            return true;
        }
        // C# 파일 생성
        public static void CreateFile_CS(string filepath, string filename, string usingList, string contents)
        {
            string path = filepath + filename + cs;
            StreamWriter writer = null;

            // Both branches end in File.CreateText, which truncates an existing file, so the file
            // is always rewritten; the using text, when non-empty, goes on its own line before
            // contents.
            if (__IsExistFile(filepath, filename) == true)
            {
                File.Delete(path);
                writer = File.CreateText(path);

                if (0 < usingList.Length)
                    writer.WriteLine(usingList);
            }
            else
            {  
                writer = File.CreateText(path);

                if (0 < usingList.Length)
                    writer.WriteLine(usingList);
            }

            writer.Write(contents);
            writer.Flush();
            writer.Close();
        }
        // SQL 파일 생성
        public static void CreateFile_SQL(string filepath, string filename, string contents)
        {
            string path = filepath + filename + sql;
            StreamWriter writer = null;

            // As with the C# writer, File.CreateText replaces any earlier content whichever branch
            // runs.
            if (__IsExistFile(filepath, filename))
            {
                File.Delete(path);
                writer = File.CreateText(path);
            }              
            else
            {                
                writer = File.CreateText(path);
            }
            
            writer.Write(contents);
            writer.Flush();
            writer.Close();
        }
        // DAT 파일 생성
        public static bool CreateFile_DAT(string filepath, string filename, object pObject2)
        {
            if (__IsExistFile(filepath, filename + dat) == true)
                return false;

            // BinaryFormatter needs pObject2's type, and every type it reaches, to be marked
            // serializable, or Serialize throws SerializationException.
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(filepath + filename + dat, FileMode.Create, FileAccess.Write);

            formatter.Serialize(stream, pObject2);
            stream.Close();

            return true;
        }
        // ZIP 파일 생성
        public static bool CreateFile_ZIP(string filepath, string filename, byte[] buf)
        {
            if (__IsExistFile(filepath, filename + zip) == true)
                return false;

            // The bytes are written as given; nothing here compresses them, and the .zip extension
            // only names the file.
            using (FileStream fs = new FileStream(filepath + filename + zip, FileMode.Create))
            {
                fs.Write(buf, 0, buf.Length);
                fs.Close();
            }

            return true;
        }
        #endregion

        // 배치 실행
        public static void RunBatch(string path, string batch)
        {
            // path and batch are concatenated, so path needs a trailing separator; with
            // UseShellExecute the file is opened through the shell and the call returns without
            // waiting for it.
            Process.Start(new ProcessStartInfo(path + batch)
                            {
                                CreateNoWindow = true,
                                UseShellExecute = true
                            });
        }

        /// <summary>
        /// 특정 폴더의 파일을 다른곳으로 복사하기
        /// </summary>
        public static void CopyTo(string source, string destination, string filename)
        {
            string sourcefile = System.IO.Path.Combine(source, filename);
            string destinationfile = System.IO.Path.Combine(destination, filename);
            // The destination folder is created on demand, and File.Copy's overwrite flag replaces
            // a file of the same name already there.
            if (Directory.Exists(destination) == false)
                Directory.CreateDirectory(destination);
            File.Copy(sourcefile, destinationfile, true);
        }

        /// <summary>
        /// 디렉토리 내의 파일 리스트 가져오기
        /// </summary>
        /// <param name="path"></param>
        public static List<string> LoadFileList(string path)
        {
            DirectoryInfo pInfo = new DirectoryInfo(path);
            List<string> arr = new List<string>();
            arr.Clear();

            // GetFiles without arguments lists only the top directory, and only names are
            // collected, not full paths.
            foreach (FileInfo fInfo in pInfo.GetFiles())
            {
                arr.Add(fInfo.Name);
            }
            return arr;
        }
        public static List<string> LoadFileList(string path, string ext)
        {
            DirectoryInfo pInfo = new DirectoryInfo(path);
            List<string> arr = new List<string>();
            arr.Clear();

            foreach (FileInfo fInfo in pInfo.GetFiles())
            {
                // FileInfo.Extension includes the leading dot and the comparison is ordinal and
                // case-sensitive, so ext must look like ".txt"; "txt" or ".TXT" match nothing for
                // a file named a.txt.
                if (ext == fInfo.Extension)
                    arr.Add(fInfo.Name);
            }
            return arr;
        }

        /// <summary>
        /// 파일을 읽어서 string 형태로 저장한다.
        /// </summary>
        public static bool ReadFile(string filepath, string filename, out string strContents)
        {
            strContents = string.Empty;
            if(string.IsNullOrEmpty(filepath) || string.IsNullOrEmpty(filename))
            {
                return false;
            }

            // A missing file makes the StreamReader constructor throw rather than return false;
            // only null or empty arguments give false.
            StreamReader sr = new StreamReader(filepath + filename);
            string line = string.Empty;
            while ((line = sr.ReadLine()) != null)
            {
                // Lines are joined without their line breaks, so a file holding "a" and "b" on two
                // lines yields "ab".
                strContents += line;
            }
            sr.Close();

            return true;
        }
    }
}
