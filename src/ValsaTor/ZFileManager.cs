/*
 * Builds and reads the update metadata files: a serialized version record, and a manifest that
 * maps each file name to its MD5 and paths. WritePathMd5 hashes every non-meta file under the
 * given folders into one dictionary. ReadPathMd5 and ReadVersionByPath load the data back through
 * UpdateFileBinder, which limits which types may be rebuilt. CompareMd5 then turns an old and a
 * new manifest into a list of files to delete or update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace ValsaTor
{
/// <summary>
/// Pairs a byte buffer with the path its decompressed output should go to.
/// </summary>
public struct DeCompressByteParam
{
    public byte[] bytes;
    public string outPath;

    public DeCompressByteParam(byte[] _bytes, string _outPath)
    {
        this.bytes = _bytes;
        this.outPath = _outPath;
    }
}

/// <summary>
/// 反序列化时只允许版本和文件清单用到的类型
/// </summary>
sealed class UpdateFileBinder : SerializationBinder
{
	/// <summary>
	/// Deserialization calls this for each type named in the stream. A name that cannot be
	/// resolved, or that resolves to a type outside the allowed set, throws SerializationException
	/// and stops the whole read.
	/// </summary>
	public override Type BindToType(string assemblyName, string typeName)
	{
		Type type = Type.GetType(typeName + ", " + assemblyName);
		if (type == null || !IsAllowed(type))
		{
			throw new SerializationException("Type not allowed: " + typeName);
		}
		return type;
	}

	/// <summary>
	/// Arrays are judged by their element type. Generic types pass only if they come from
	/// System.Collections.Generic and every type argument passes. That lets Dictionary&lt;string,
	/// ZFileInfo&gt; and the KeyValuePair arrays inside it through, while List&lt;object&gt; is
	/// rejected.
	/// </summary>
	private static bool IsAllowed(Type type)
	{
		if (type.IsArray)
		{
			return IsAllowed(type.GetElementType());
		}
		if (type == typeof(string) || type == typeof(VersionInfo) || type == typeof(ZFileInfo))
		{
			return true;
		}
		if (!type.IsGenericType || type.Namespace != "System.Collections.Generic")
		{
			return false;
		}
		foreach (Type arg in type.GetGenericArguments())
		{
			if (!IsAllowed(arg))
			{
				return false;
			}
		}
		return true;
	}
}

[Serializable]
public class VersionInfo
{
	public  string version;
	/// <summary>
	/// FileMode.Create replaces any existing file at path.
	/// </summary>
	public static void WriteVersionByPath(VersionInfo info, string path)
	{
		using (FileStream fileStream = new FileStream(path, FileMode.Create))
		{
			new BinaryFormatter().Serialize(fileStream, info);
			fileStream.Flush();
		}
	}

	public static void WriteVersionByPath(string version, string path)
	{
		VersionInfo info = new VersionInfo
		{
			version = version
		};
		WriteVersionByPath(info, path);
	}

	/// <summary>
	/// A missing file is logged and returns null, so callers must check for null. A file holding an
	/// allowed type other than VersionInfo throws InvalidCastException at the cast.
	/// </summary>
	public static VersionInfo ReadVersionByPath(string path)
	{
		if (!File.Exists(path))
        {
			LogHelper.LogError("读取版本文件不存在");
			return null;
        }
        using (FileStream fileStream = new FileStream(path, FileMode.Open))
        {
            VersionInfo obj = (VersionInfo)new BinaryFormatter { Binder = new UpdateFileBinder() }.Deserialize(fileStream);
            fileStream.Flush();
            return obj;
        }
    }
}	


[Serializable]
public class ZFileInfo
{
	public string Name;
	public string Md5;
	public string BuildPath;
	public string DownloadPath => PathSettings.DownLoadFolderPath + Name+".zip";
	/// <summary>
	/// temp is the build path with Application.dataPath removed. For example, dataPath
	/// "C:/p/Assets" and file "C:/p/Assets/Res/a.png" give temp "/Res/a.png", so CreatePath ends in
	/// "/Res/a.png" and DecompressPath ends in "/Res". If temp has no "/", Substring gets -1 and
	/// throws.
	/// </summary>
	public string CreatePath => PathSettings.DeCompressPath + temp;//加载路径得到
	public string DecompressPath => PathSettings.DeCompressPath + temp.Substring(0, temp.LastIndexOf("/"));//解压路径

	/// <summary>
	/// BinaryFormatter also stores private fields, so temp is written to and read back from the
	/// manifest.
	/// </summary>
	private string temp;
	public ZFileInfo(string md5, string name,string fullName)
	{
		fullName = fullName.Replace("\\", "/");
		BuildPath = fullName;
		Name = name;
		Md5 = md5;
		temp = fullName.Replace(Application.dataPath,"");
	}

	public enum FileCompareStatus
	{
		Delete,
		Update
	}

	/// <summary>
	/// Hashes the file contents; the 16 hash bytes become 32 lowercase hex characters. Any failure
	/// is rethrown with only the original message kept.
	/// </summary>
	public static string GetMd5HashFromFile(string fileName)
	{
		try
		{
			byte[] retVal;
			using (FileStream file = new FileStream(fileName, FileMode.Open))
			using (MD5 md5 = new MD5CryptoServiceProvider())
				retVal = md5.ComputeHash(file);

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < retVal.Length; i++)
			{
				sb.Append(retVal[i].ToString("x2"));
			}

			return sb.ToString();
		}
		catch (Exception ex)
		{
			throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
		}
	}

	public static void WritePathMd5(Dictionary<string, ZFileInfo> m, string outPath)
	{
		try
		{
			using (FileStream fileStream = new FileStream(outPath, FileMode.Create))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(fileStream, m);
				fileStream.Flush();
			}
		}
		catch (Exception ex)
		{
			throw new Exception(ex.ToString());
		}
	}

    /// <summary>
    /// 将文件夹path下所有文件的路径和md5存储到outPath文件中  可批量存储  合并成一个Dic
    /// </summary>
    /// <param name="paths"></param>
    public static bool WritePathMd5(string[] paths,string outPath)
    {
		// Entries are keyed by bare file name. If two folders hold the same name, only the first
		// file found is kept.
		Dictionary<string, ZFileInfo> m = new Dictionary<string, ZFileInfo>();
        for(int i=0;i< paths.Length;i++)//这里循环输出   给每个文件进行md5操作
        {
			string path = paths[i];
            // A missing folder returns false before anything is written, which also discards the
            // files already hashed.
            if (!Directory.Exists(path))
            {
                //就不强求路径必须存在  而是工具中校验
				return false;
            }
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            FileInfo[] files = directoryInfo.GetFiles("*.*", SearchOption.AllDirectories);
            for (int j = 0; j < files.Length; j++)
            {
                if (!files[j].Extension.Equals(".meta") && !m.ContainsKey(files[j].Name))
                {
                    m.Add(files[j].Name, new ZFileInfo(GetMd5HashFromFile(files[j].FullName), files[j].Name, files[j].FullName));
                }
            }
        }
		WritePathMd5(m, outPath);
		return true;
    }

	public static Dictionary<string, ZFileInfo> ReadPathMd5(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		try
		{
			using (FileStream fileStream = new FileStream(path, FileMode.Open))
			{
				Dictionary<string, ZFileInfo> result = (Dictionary<string, ZFileInfo>)new BinaryFormatter { Binder = new UpdateFileBinder() }.Deserialize(fileStream);
				fileStream.Flush();
				return result;
			}
		}
		catch (Exception ex)
		{
			throw new Exception(ex.ToString());
		}
	}


	/// <summary>
	/// Example: old {a:1, b:2} and new {b:3, c:4} give a=Delete, b=Update, c=Update. Unchanged
	/// files are left out. Passing a null dictionary (ReadPathMd5 returns null when the file is
	/// absent) throws.
	/// </summary>
	public static Dictionary<string, FileCompareStatus> CompareMd5(Dictionary<string, ZFileInfo> oldDic, Dictionary<string, ZFileInfo> newDic)
	{
		Dictionary<string, FileCompareStatus> dictionary = new Dictionary<string, FileCompareStatus>();
		foreach (string key in oldDic.Keys)
		{
			if (!newDic.ContainsKey(key))
			{
				dictionary.Add(key, FileCompareStatus.Delete);
			}
		}
		foreach (KeyValuePair<string, ZFileInfo> item in newDic)
		{
			if (!oldDic.ContainsKey(item.Key) || oldDic[item.Key].Md5 != item.Value.Md5)
			{
				dictionary.Add(item.Key, FileCompareStatus.Update);
			}
		}
		//这里只是列出顺序  具体删除和更新操作 用unity框架完成
		return dictionary;
	}
}
}
