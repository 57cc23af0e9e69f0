/*
 * File helpers: writing text with an optional temp-file step, recognising disk-full errors,
 * unzipping an archive into a folder, reading a file synchronously through WWW, and hashing files.
 * Upzip walks the archive entries and hands each one to UnzipFile. UnzipFile rejects entries that
 * resolve outside the target folder through IsInsideDirectory, then uses IsDirectory to choose
 * between creating a folder and copying the entry's bytes. CheckZipMd5 compares QETag.CalcHash of
 * a file with the file's name minus its extension.
 */
using System;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Security.Cryptography;
using BaseModel;

public class FileUtil
{
    public static void WriteToFile(string content, string savePath, bool isSafe = true)
    {
        string bakPath = savePath;
        // With isSafe the content goes to "<savePath>.temp" first and is copied over savePath only
        // after the write finishes, so a failed write leaves the existing file untouched. The temp
        // file remains after the copy.
        if (isSafe)
        {
            savePath += ".temp";
        }
        try
        {
            using (FileStream fs = new FileStream(savePath, FileMode.Create))
            {
                //使用流形式创建文件
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(content);
                sw.Close();
                fs.Close();
                fs.Dispose();
            }
        } catch (Exception ex)
        {
            // Write failures are logged and swallowed, so the caller gets no signal and, with
            // isSafe, the target is not replaced.
            Debug.Log("WriteToFile Exception ex=" + ex.Message);
            return;
        }

        if (isSafe)
        {
            try
            {    
                // bakPath文件已存在，就会被替换 
                FileInfo fileInfo = new FileInfo(savePath);
                if (fileInfo.Exists)
                {
                    fileInfo.CopyTo(bakPath, true);
                }
            } catch (Exception ex)
            {
                Debug.LogException(ex);
            }
        }
    }

    /// <summary>
    /// 检查是否磁盘满异常
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public static string CheckDiskFullException(Exception e)
    {
        // Matching is on the message text "Disk full". A match returns the user-facing message;
        // anything else, including a null e, returns null.
        if (e != null && !string.IsNullOrEmpty(e.Message) && e.Message.Contains("Disk full"))
        {
            return "存储空间不足，请先释放存储空间！";
        }
        return null;
    }

    /// <summary>
    /// 是否是路径
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool IsDirectory(string path)
    {
        // Only a trailing '/' counts, which is how zip folder entries such as "levels/" are named.
        // An empty path throws IndexOutOfRangeException.
        if (path[path.Length - 1] == '/')
        {
            return true;
        }
        return false;
    }

    public static void Upzip(string zipPath, string extractPath)
    {

        // This sets the library-wide code page for decoding entry names, so it affects every later
        // zip use in the process.
        ZipStrings.CodePage = Encoding.GetEncoding("utf-8").CodePage;
        ZipEntry ent = null;
        using (ZipInputStream zipInStream = new ZipInputStream(File.OpenRead(zipPath)))
        {
            try
            {
                // GetNextEntry moves the stream to the next entry. Reads from zipInStream then
                // return that entry's bytes until the entry ends.
                while ((ent = zipInStream.GetNextEntry()) != null)
                {
                    UnzipFile(ent, zipInStream, extractPath);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            zipInStream.Close();
        }
    }

    private static void UnzipFile(ZipEntry entry, ZipInputStream zipInStream, string dirPath)
    {
        try
        {
            if (!string.IsNullOrEmpty(entry.Name))
            {
                string filePath = dirPath;
                // Entry names use '/' as separator; for example "levels/a.png" under dirPath
                // "/data/x" becomes "/data/x/levels/a.png".
                filePath = filePath + "/" + entry.Name;

                // 条目必须位于解压目录之内
                if (!IsInsideDirectory(dirPath, filePath))
                {
                    throw new IOException("Zip entry is outside the extract directory: " + entry.Name);
                }

                // 判断是否为路径
                if (FileUtil.IsDirectory(filePath))
                {
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }

                }
                else
                {
                    if (File.Exists(filePath))
                    {
                        // 存在则删除
                        File.Delete(filePath);
                    }
                    // 否则创建文件
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    // The parent folder is created just before this, since a file entry can come
                    // without a separate entry for its folder.
                    using (FileStream fs = File.Create(filePath))
                    {
                        int readSize = 2048;
                        byte[] data = new byte[readSize];
                        while (true)
                        {
                            // Read returns 0 at the end of the current entry, which ends the copy.
                            // 2048 is only the chunk size.
                            readSize = zipInStream.Read(data, 0, data.Length);
                            if (readSize > 0)
                            {
                                fs.Write(data, 0, readSize);

                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    private static bool IsInsideDirectory(string dirPath, string filePath)
    {
        // GetFullPath resolves ".." segments. The trailing "/" stops a sibling such as "/data/xy"
        // from passing as inside "/data/x". For example, entry "../y" under "/data/x" resolves to
        // "/data/y" and is rejected.
        string basePath = Path.GetFullPath(dirPath + "/");
        string fullPath = Path.GetFullPath(filePath);
        return fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }

    /// <summary>
    /// 加载文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static string LoadFile(string filePath)
    {
        string fileProtocol = "";
        if (filePath.StartsWith(Application.streamingAssetsPath))
        {
            fileProtocol = String.Empty;
        }
        else
        {
            fileProtocol = GlobalConst.FileProtocolAndroid;
        }
        WWW www = new WWW(fileProtocol + filePath);
        // Spins until the WWW request finishes, blocking the calling thread for the whole read.
        do { } while (!www.isDone);
        return www.text;
    }

    /// <summary>   
    /// 获取文件MD5值   
    /// </summary>   
    /// <param name="fileName">文件绝对路径</param>   
    /// <returns>文件MD5值</returns>   
    public static string GetMD5Hash(string fileName)
    {
        try
        {
            FileStream file = new FileStream(fileName, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so a digest yields 32 characters.
                // The failure result "" never equals a real hash.
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            Debug.LogError("GetMD5HashFromFile() fail,error:" + ex.Message);
            return "";
        }
    }

    public static bool CheckZipMd5(string filePath)
    {
        // For example, "/cache/abc.zip" gives name "abc.zip" and then "abc". A name with no '.'
        // makes LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
        string name = filePath.Substring(filePath.LastIndexOf("/") + 1);
        //全部的名称（除去.zip）
        string name_md5 = name.Substring(0, name.LastIndexOf("."));
        if (QETag.CalcHash(filePath) == name_md5)
        {
            return true;
        }
        return false;
    }
}
