/*
 * Extracts a zip archive, read from a file path or a byte array, into a folder and reports
 * progress through a callback object shared with another thread. CurSize grows by each file
 * entry's compressed size. Setting IsFinished to 1 marks the end, both on success and after a
 * failure has been logged. TotalSize is only read here: success sets CurSize equal to it.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ValsaTor
{
    /// <summary>
    /// 压缩工具: unzips the password-protected update packages, reporting progress on a callback
    /// that the main thread polls while the work runs on a worker thread.
    /// </summary>
    public static class CompressTools
    {
        public const string CompressPassWord = "ValsaTor";

        /// <summary>
        /// Progress of one unzip: TotalSize and CurSize in compressed bytes, IsFinished 1 once done
        /// (also after a failure, which is logged).
        /// </summary>
        public class MyDeZipCallback
        {
            /// <summary>
            /// Volatile, so a thread polling for 1 also sees the CurSize writes made before it.
            /// Both paths set it last.
            /// </summary>
            public volatile int IsFinished;
            public long TotalSize;
            public long CurSize;
        }

        public static class ZipUtility
        {
            public static void UnzipFile(string zipPath, string outPath, string password, MyDeZipCallback callback)
            {
                try
                {
                    using (FileStream stream = File.OpenRead(zipPath))
                    {
                        Unzip(stream, outPath, password, callback);
                    }
                }
                catch (Exception e)
                {
                    Fail(zipPath, e, callback);
                }
            }

            public static void UnzipFile(byte[] bytes, string outPath, string password, MyDeZipCallback callback)
            {
                try
                {
                    // Errors from opening the archive from the byte array are caught the same way
                    // as those from a file.
                    Unzip(new MemoryStream(bytes), outPath, password, callback);
                }
                catch (Exception e)
                {
                    Fail("bytes", e, callback);
                }
            }

            private static void Unzip(Stream stream, string outPath, string password, MyDeZipCallback callback)
            {
                using (ZipFile zip = new ZipFile(stream))
                {
                    // The password must be set before entries are opened, so that GetInputStream
                    // can decrypt them.
                    zip.Password = password;
                    foreach (ZipEntry entry in zip)
                    {
                        string target = Path.Combine(outPath, entry.Name);
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        // Creates the parent folder even when the archive has no directory entry
                        // for it.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                        // Only file entries add to the count; directory entries are skipped by the
                        // continue above.
                        callback.CurSize += entry.CompressedSize;
                    }
                }
                // Snaps CurSize to TotalSize, so a sum of compressed sizes that differs from it
                // doesn't leave the progress short or over.
                callback.CurSize = callback.TotalSize;
                callback.IsFinished = 1;
            }

            private static void Fail(string source, Exception e, MyDeZipCallback callback)
            {
                LogHelper.LogError("Unzip " + source + " failed: " + e.Message);
                // Marks the work finished even after an error, so a polling loop stops waiting;
                // the error appears only in the log.
                callback.IsFinished = 1;
            }
        }
    }
}
