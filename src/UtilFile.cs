/*
 * File helpers with plain and optionally encrypted reads and writes, plus gzip and zip packing
 * built on SharpZipLib. The name-based helpers resolve names under a per-platform folder through
 * PathForDocumentsFile. The byte-to-file Decompress, DecompressZip and ReadIOSReceipt use the path
 * they are given as is. Text written by WriteStringToFile must be read back with the same flag,
 * since only ReadStringFromFile's decode step undoes the encrypted form.
 */
using System;
using System.Collections.Generic;

using IO = System.IO;
using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;


public class UtilFile
{
	public static bool Exists(string _path)
	{
		string filePath = PathForDocumentsFile(_path);
		return IO.File.Exists(filePath);
	}

	/// <summary>
	/// FileMode.Create replaces any existing file, so the result holds exactly _data.
	/// </summary>
	public static void WriteByteArrayToFile(string _path, byte[] _data)
	{
		string filePath = PathForDocumentsFile(_path);
		IO.FileStream file = new IO.FileStream(filePath, IO.FileMode.Create, IO.FileAccess.Write);
		file.Seek(0, IO.SeekOrigin.Begin);
		file.Write(_data, 0, _data.Length);
		file.Close();
	}

	/// <summary>
	/// Returns null, not an empty array, when the file is missing; the Compress and Decompress file
	/// helpers stop on that null.
	/// </summary>
	public static byte[] ReadByteArrayFromFile(string _path)
	{
		byte[] datas = null;
		
		string filePath = PathForDocumentsFile(_path);
		if (IO.File.Exists(filePath) == true)
		{
			IO.FileStream file = new IO.FileStream(filePath, IO.FileMode.Open, IO.FileAccess.Read);

			datas = new byte[file.Length];
			file.Read(datas, 0, datas.Length);
			file.Close();
		}

		return datas;
	}

	/// <summary>
	/// With _isEncode true, the text first goes through SecurityManager.instance.EncryptString, so
	/// the file holds only the encrypted form.
	/// </summary>
	public static void WriteStringToFile(string _path, string _string, bool _isEncode = true)
	{
		string filePath = PathForDocumentsFile(_path);
		IO.FileStream file = new IO.FileStream(filePath, IO.FileMode.Create, IO.FileAccess.Write);
		IO.StreamWriter sw = new IO.StreamWriter(file);

		if(_isEncode == true)
		{
			string encodeData = SecurityManager.instance.EncryptString(_string);
			sw.Write(encodeData);
		}
		else
		{
			sw.Write(_string);
		}

		sw.Close();
		file.Close();
	}

	/// <summary>
	/// Returns _default_value when the file is missing or when decoding returns null.
	/// </summary>
	public static string ReadStringFromFile(string _path, string _default_value = "", bool _isDecode = true)
	{
		string filePath = PathForDocumentsFile(_path);
		if (IO.File.Exists(filePath) == true)
		{
			IO.FileStream file = new IO.FileStream(filePath, IO.FileMode.Open, IO.FileAccess.Read);
			IO.StreamReader sr = new IO.StreamReader(file);
			
			string datas = null;
			datas = sr.ReadToEnd();
			sr.Close();
			file.Close();

			if (_isDecode == true)
			{
				string decodeData = SecurityManager.instance.DecryptString(datas);
				return (decodeData == null) ? _default_value : decodeData;
			}

			return (datas == null) ? _default_value : datas;
		}

		return _default_value;
	}

	/// <summary>
	/// On iOS and Android, files live under persistentDataPath; on other platforms, under the
	/// folder that contains dataPath.
	/// </summary>
	public static string PathForDocumentsFile(string _file_name)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			string path = Application.persistentDataPath;

			return IO.Path.Combine(path, _file_name);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;

			return IO.Path.Combine(path, _file_name);
		}

		string path_ = Application.dataPath;
		// Cuts off the last segment, so /a/b/Game_Data becomes /a/b.
		path_ = path_.Substring(0, path_.LastIndexOf('/'));

		return IO.Path.Combine(path_, _file_name);
	}

	// gzip
	public static void Compress(string _src_file_name, string _dest_file_name)
	{
		// Both names go through PathForDocumentsFile; if either Util.AssertIf check returns false,
		// the destination is not written.
		byte[] file_data = ReadByteArrayFromFile(_src_file_name);

		if (Util.AssertIf(file_data != null, "Compress File Data Error") == false)
			return;

		byte[] gzip_data = Compress(file_data);

		if (Util.AssertIf(gzip_data != null, "Compress zip Data Error") == false)
			return;
		
		WriteByteArrayToFile(_dest_file_name, gzip_data);
	}

	// zip
	public static void CompressZip(string[] _src_file_name_list, string _dest_zip_file_name )
	{
		// Entries are keyed by file name alone, so two sources with the same name in different
		// folders make Dictionary.Add throw.
		Dictionary<string, byte[]> file_dic = new Dictionary<string, byte[]>();

		foreach(var src_file_name in _src_file_name_list)
		{
			byte[] file_data = ReadByteArrayFromFile(src_file_name);
			file_dic.Add(IO.Path.GetFileName(src_file_name), file_data);
		}

		byte[] zip_data = CompressZip(file_dic);

		if (Util.AssertIf(zip_data != null, "Compress zip Data Error") == false)
			return;

		WriteByteArrayToFile(_dest_zip_file_name, zip_data);
	}

	public static byte[] Compress(byte[] _data)
	{
		byte[] gzip_data = null;
		using (IO.MemoryStream output = new IO.MemoryStream ())
		{
			using (GZipOutputStream gz = new GZipOutputStream(output))
			{
				gz.SetLevel(9);
                
				gz.Write (_data, 0, _data.Length); 
				gz.Close ();

				// Must follow gz.Close, which writes the gzip trailer; MemoryStream.ToArray still
				// works after the stream has been closed.
				gzip_data = output.ToArray ();

				output.Close();
			}
		}

		return gzip_data;
	}

	public static byte[] CompressZip(Dictionary<string, byte[]> _src_file_dic)
	{
		byte[] zip_data = null;
		using (IO.MemoryStream output = new IO.MemoryStream())
		{
			using (ZipOutputStream zip = new ZipOutputStream(output))
			{
				zip.SetLevel(9);

				foreach (KeyValuePair<string, byte[]> file in _src_file_dic)
				{
					// Each dictionary key becomes one entry name at the archive root.
					zip.PutNextEntry(new ZipEntry(file.Key));
					zip.Write(file.Value, 0, file.Value.Length);
					zip.CloseEntry();
				}

				zip.Close();

				// As in Compress, the archive is complete only after zip.Close has written its
				// final records.
				zip_data = output.ToArray();

				output.Close();
			}
		}

		return zip_data;
	}

	/// <summary>
	/// Takes the destination first. Both names go through PathForDocumentsFile, unlike the byte[]
	/// overloads.
	/// </summary>
	public static void Decompress(string _dest_file_name, string _src_file_name)
	{
		byte[] gzip_data = ReadByteArrayFromFile(_src_file_name);

		if (Util.AssertIf(gzip_data != null, "Decompress zip Data Error") == false)
			return;

		byte[] file_data = Decompress(gzip_data);

		if (Util.AssertIf(file_data != null, "Decompress File Data Error") == false)
			return;
		
		WriteByteArrayToFile(_dest_file_name, file_data);
	}

	/// <summary>
	/// Writes to _dest_file_name as given, creating or truncating it. Any failure is rethrown as
	/// one Exception whose message starts with "Gzip Decompress Error" and whose inner exception is
	/// the original.
	/// </summary>
	public static void Decompress(string _dest_file_name, byte[] _data)
	{
		try
		{
			int size = 2048;
			byte[] read = new byte[size];

			using(GZipInputStream gz = new GZipInputStream(new IO.MemoryStream(_data)))
			{
				using (IO.FileStream file = IO.File.Open(_dest_file_name, IO.FileMode.Create))
				{
					// Stops once a read returns 0 bytes.
					while (size > 0)
					{
						size = gz.Read(read, 0, size);
						file.Write(read, 0, size);
					}

					file.Close();
				}
			}
		}
		catch(Exception e)
		{
			throw new Exception(String.Format("Gzip Decompress Error : {0}\n", e.Message), e);
		}
	}

	/// <summary>
	/// In-memory form of the overload above: it returns the decompressed bytes and wraps errors the
	/// same way.
	/// </summary>
	public static byte[] Decompress(byte[] _data)
	{
		try
		{
			int size = 2048;
			byte[] read = new byte[size];

			using(GZipInputStream gz = new GZipInputStream(new IO.MemoryStream(_data)))
			{	
				using(IO.MemoryStream file = new IO.MemoryStream())
				{
					while (size > 0)
					{
						size = gz.Read(read, 0, size);
						file.Write(read, 0, size);
					}

					return file.ToArray();
				}
			}
		}
		catch(Exception e)
		{
			throw new Exception(String.Format("Gzip Decompress Error : {0}\n", e.Message), e);
		}
	}

	/// <summary>
	/// Extracts each file entry under _dest_path, creating that folder and any subfolder an entry
	/// names. Directory entries are skipped because folders are made on demand.
	/// </summary>
	public static void DecompressZip(string _dest_path, byte[] _data)
	{
		if (IO.Directory.Exists(_dest_path) == false)
			IO.Directory.CreateDirectory(_dest_path);

		string base_full_path = IO.Path.GetFullPath(_dest_path);
		// The trailing separator keeps the prefix test in IsInsideFolder exact: the base /x/out/
		// does not match /x/outside/f.
		if (base_full_path.EndsWith(IO.Path.DirectorySeparatorChar.ToString()) == false)
			base_full_path += IO.Path.DirectorySeparatorChar;

		using (ZipInputStream zip_file = new ZipInputStream(new IO.MemoryStream(_data)))
		{
			ZipEntry entry;
			while ((entry = zip_file.GetNextEntry()) != null)
			{
				if (entry.IsDirectory == true)
					continue;

				// Entries whose resolved path leaves _dest_path, such as ../f, are skipped rather
				// than written.
				if (IsInsideFolder(base_full_path, IO.Path.Combine(_dest_path, entry.Name)) == false)
					continue;

				string file_name = IO.Path.GetFileName(entry.Name);
				string directory_path = IO.Path.Combine(_dest_path, IO.Path.GetDirectoryName(entry.Name));
				if (IO.Directory.Exists(directory_path) == false)
					IO.Directory.CreateDirectory(directory_path);

				string dest_path = IO.Path.Combine(directory_path, file_name);

				using (IO.FileStream file = new IO.FileStream(dest_path, IO.FileMode.Create, IO.FileAccess.Write, IO.FileShare.Write))
				{
					byte[] read_data = new byte[2048];
					while(true)
					{
						// Copies the current entry in 2048-byte chunks; Read returns 0 at the end
						// of that entry, not at the end of the archive.
						int read_size = zip_file.Read(read_data, 0, read_data.Length);
						if (read_size <= 0)
							break;

						file.Write(read_data, 0, read_size);
					}

					file.Close();
				}
			}

			zip_file.Close();
		}
	}

	/// <summary>
	/// Both paths are made absolute before an ordinal, case-sensitive prefix compare.
	/// </summary>
	private static bool IsInsideFolder(string _base_full_path, string _path)
	{
		string full_path = IO.Path.GetFullPath(_path);
		return full_path.StartsWith(_base_full_path, StringComparison.Ordinal);
	}

	public static string ReadIOSReceipt(string _path)
	{
		string path = string.Empty;

		if (_path.StartsWith("file://"))
		{
			path = _path.Substring(7);
		}
		else
		{
			path = _path;
		}

		return System.Convert.ToBase64String(IO.File.ReadAllBytes(path));
	}
}
