/*
 * Exercises hot update against the temporary player folder and an in-process TestServer. Helpers
 * reproduce a release: password zips built with SharpZipLib, MD5 lists and version files under
 * Application.dataPath, and an installed copy under PathSettings.DeCompressPath. Clean removes all
 * of this and restores the shipped Main.lua, so later starts see the shipped content. Game-level
 * tests set launcher flags through the Start callback, run frames until a log line appears, then
 * inspect files, logs and AppUpgradeView. The last tests call ZFileInfo and VersionInfo directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

namespace ValsaTor.Tests
{
    /// <summary>Hot update: the first-play decompress of base.zip, the version check with its patch
    /// download, failed downloads, and the file-list rules the update rests on.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// Every file these tests put in this folder starts with upd_, which is how Clean finds and
        /// removes only them.
        /// </summary>
        const string Tools = "RuntimeEncrypt/64/Lua/tools/";

        /// <summary>A password zip as the build makes it (SharpZipLib, CompressTools' password).</summary>
        static void Zip(string path, params (string name, byte[] data)[] entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The password must equal CompressTools.CompressPassWord for the game's unzip to read
            // the entries; the archive is complete only once the using block disposes the stream.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)) { Password = CompressTools.CompressPassWord })
            {
                foreach ((string name, byte[] data) in entries)
                {
                    // Entry names keep their folders, so an entry such as
                    // RuntimeEncrypt/64/Main.lua unzips into that subfolder.
                    zip.PutNextEntry(new ZipEntry(name));
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        static byte[] Text(string text) { return Encoding.UTF8.GetBytes(text); }

        static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>The launcher steps turned on, with short waits.</summary>
        static void Launch(GlobalSettings s, bool decompress, bool checkVersion)
        {
            s.Launch.IsDecompress = decompress;
            s.Launch.IsCheckVersion = checkVersion;
            s.Launch.IsFirstPlay = true;
            // Zero intervals keep the waits between launcher steps out of the tests' real-time
            // limits.
            s.Launch.WWWInterval = 0;
            s.Launch.CompressInterval = 0;
            s.Launch.OperationInterval = 0.05f;
        }

        /// <summary>What the build does for a release: the MD5 list of RuntimeEncrypt and the version
        /// file, into Version (installed) or VersionNew (served). Build paths come from
        /// Application.dataPath, as ZFileInfo's do (PathSettings' copies are read once).</summary>
        static void Build(string folder, string version)
        {
            string dir = Application.dataPath + "/" + folder;
            Directory.CreateDirectory(dir);
            // WritePathMd5 returns false when a listed folder is missing, so the assert stops a
            // test that would otherwise serve an empty list.
            Assert.True(ZFileInfo.WritePathMd5(new[] { Application.dataPath + "/RuntimeEncrypt" }, dir + "/FileMd5.inf"));
            VersionInfo.WriteVersionByPath(version, dir + "/APKversion.inf");
        }

        static List<string> Downloads()
        {
            // Each download line ends with the URL; the text after the last '/' is the file name,
            // e.g. .../files/upd_new.lua.zip gives upd_new.lua.zip.
            return TestGame.Logged("Start DownLoad :").Select(l => l.Substring(l.LastIndexOf('/') + 1)).ToList();
        }

        /// <summary>Removes the build tree, the version files, the base zip and the upd_* files.</summary>
        static void Clean()
        {
            // The first loop removes the build side under dataPath, and the second removes the
            // installed copies, including the upd_big folder from the base zip test.
            foreach (string dir in new[] { "RuntimeEncrypt", "Version", "VersionNew" })
            {
                if (Directory.Exists(Application.dataPath + "/" + dir)) Directory.Delete(Application.dataPath + "/" + dir, true);
            }
            foreach (string dir in new[] { "Version", "VersionNew", "upd_big" })
            {
                if (Directory.Exists(PathSettings.DeCompressPath + "/" + dir)) Directory.Delete(PathSettings.DeCompressPath + "/" + dir, true);
            }
            string tools = PathSettings.DeCompressPath + "/" + Tools;
            if (Directory.Exists(tools))
            {
                // Only upd_* files are removed, and the tools folder is deleted only if that
                // leaves it empty, so shipped scripts stay.
                foreach (string f in Directory.GetFiles(tools, "upd_*")) File.Delete(f);
                if (Directory.GetFileSystemEntries(tools).Length == 0) Directory.Delete(tools);
            }
            // DownLoadBaseUrl is the base.zip file itself; its folder is removed only when nothing
            // else is left in it.
            string streaming = Path.GetDirectoryName(PathSettings.DownLoadBaseUrl);
            if (File.Exists(PathSettings.DownLoadBaseUrl)) File.Delete(PathSettings.DownLoadBaseUrl);
            if (Directory.Exists(streaming) && Directory.GetFileSystemEntries(streaming).Length == 0) Directory.Delete(streaming);
            // The base zip test replaces Main.lua with its own version, so the shipped one is
            // copied back.
            File.Copy(TestGame.Shipped("RuntimeEncrypt/64/Main.lua"), PathSettings.MainLuaPath, true);
        }

        [Fact]
        public void FirstPlayUnzipsBaseZipWithProgressAndRunsTheLuaThatCameOut()
        {
            try
            {
                // A fixed seed makes the archive content the same on every run.
                System.Random random = new System.Random(5);
                List<(string, byte[])> entries = new List<(string, byte[])>
                {
                    ("RuntimeEncrypt/64/Main.lua", Text("function OnMainStart() print('base main', Lua.tools.upd_base.value) end\n" +
                        "function OnHandleEventMsg() end\nfunction OnHandleNetMsg() end\n")),
                    (Tools + "upd_base.lua", Text("return { value = 'from base.zip' }")),
                };
                for (int i = 0; i < 4; i++)
                {
                    // 256 << 10 is 262144 bytes, so the four entries add 1 MiB of random data,
                    // which barely compresses; the unzip therefore spans several frames, and the
                    // progress checks below can see values between 0 and 1.
                    byte[] big = new byte[256 << 10];
                    random.NextBytes(big);
                    entries.Add(("upd_big/" + i + ".bin", big));
                }
                // Writing the archive to DownLoadBaseUrl puts it where the first-play decompress
                // reads base.zip.
                Zip(PathSettings.DownLoadBaseUrl, entries.ToArray());

                TestGame.Start(s => Launch(s, true, false));
                AppUpgradeView view = AppUpgradeView.Instance;
                List<float> unzipping = new List<float>();
                TestGame.Until(() =>
                {
                    // Progress is sampled only while the unzipping notice is shown; the 30 s limit
                    // allows for the 1 MiB unzip.
                    if (view.Notice == "正在解压资源中，此过程不消耗流量") unzipping.Add(view.Progress);
                    return TestGame.Logged("base main").Count > 0;
                }, 30);

                // Lua's print joins its arguments with a tab; the value comes from the unzipped
                // upd_base.lua, which proves the Main.lua that ran came out of the zip.
                Assert.Equal("base main\tfrom base.zip", TestGame.Logged("base main").Single());
                Assert.True(File.Exists(PathSettings.DeCompressPath + "/upd_big/3.bin"));
                // Every sample is below 1 and at least one is above 0, so progress moved during
                // the unzip and reached 1 only with the final notice.
                Assert.All(unzipping, p => Assert.True(p < 1, "progress " + p + " before the unzip ended"));
                Assert.Contains(unzipping, p => p > 0);
                Assert.Equal("资源解压完成", view.Notice);
                Assert.Equal(1f, view.Progress);
                // Reloading from disk shows that the finished first play was saved with
                // IsFirstPlay cleared.
                GlobalSettings.Instance = null;
                Assert.False(GlobalSettings.Instance.Launch.IsFirstPlay);
            }
            finally
            {
                GlobalSettings.Instance = null;
                Clean();
            }
        }

        /// <summary>Release 1.0.0 installed (files and Version), release <paramref name="served"/>
        /// with upd_changed changed, upd_new added and upd_removed gone on the server.</summary>
        static void Release(TestServer server, string served)
        {
            string build = Application.dataPath + "/" + Tools;
            Write(build + "upd_changed.lua", "return { value = 'old' }");
            Write(build + "upd_same.lua", "return {}");
            Write(build + "upd_removed.lua", "return {}");
            // The installed release 1.0.0 is built from three files; the copies below make the
            // player folder match it, as if it had been installed.
            Build("Version", "1.0.0");
            Directory.CreateDirectory(PathSettings.DeCompressPath + "/" + Tools);
            foreach (string f in Directory.GetFiles(build)) File.Copy(f, PathSettings.DeCompressPath + "/" + Tools + Path.GetFileName(f), true);
            Directory.CreateDirectory(PathSettings.DeCompressPath + "/Version");
            foreach (string f in Directory.GetFiles(Application.dataPath + "/Version")) File.Copy(f, PathSettings.DeCompressPath + "/Version/" + Path.GetFileName(f), true);

            // The served state: upd_changed differs, upd_new is added and upd_removed is deleted,
            // then the result is listed into VersionNew.
            Write(build + "upd_changed.lua", "return { value = 'new' }");
            Write(build + "upd_new.lua", "print('upd_new loaded') return {}");
            File.Delete(build + "upd_removed.lua");
            Build("VersionNew", served);
            // newversion.zip carries only the two VersionNew files that the game compares with its
            // installed Version files.
            Zip(server.UpdateFolder + "/newversion.zip",
                ("VersionNew/APKversion.inf", File.ReadAllBytes(Application.dataPath + "/VersionNew/APKversion.inf")),
                ("VersionNew/FileMd5.inf", File.ReadAllBytes(Application.dataPath + "/VersionNew/FileMd5.inf")));
            foreach (string name in new[] { "upd_changed.lua", "upd_new.lua" })
            {
                // Each changed or new file is served as files/<name>.zip with a single entry named
                // just the file name, which matches ZFileInfo.DownloadPath.
                Zip(server.UpdateFolder + "/files/" + name + ".zip", (name, File.ReadAllBytes(build + name)));
            }
        }

        [Fact]
        public void NewerVersionDownloadsChangedAndNewFilesDeletesRemovedOnesAndWritesTheVersion()
        {
            using (TestServer server = new TestServer())
            {
                try
                {
                    Release(server, "1.0.1");
                    // server.Use runs inside the callback, after the settings reset and before the
                    // scene is built, so the first version check already goes to this server.
                    TestGame.Start(s => { server.Use(); Launch(s, false, true); });
                    TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);

                    Assert.True(IManager<AppUpgradeMgr>.Instance.UpgradeFinished);
                    // The order of downloads is not asserted, so names are sorted; upd_same and
                    // upd_removed are never fetched.
                    Assert.Equal(new[] { "newversion.zip", "upd_changed.lua.zip", "upd_new.lua.zip" }, Downloads().OrderBy(n => n));
                    string tools = PathSettings.DeCompressPath + "/" + Tools;
                    Assert.Equal("return { value = 'new' }", File.ReadAllText(tools + "upd_changed.lua"));
                    Assert.True(File.Exists(tools + "upd_new.lua"));
                    Assert.False(File.Exists(tools + "upd_removed.lua"));
                    Assert.Single(TestGame.Logged("upd_new loaded"));
                    // The installed version file and MD5 list are rewritten to match the served
                    // ones key by key.
                    Assert.Equal("1.0.1", VersionInfo.ReadVersionByPath(PathSettings.VersionPath).version);
                    Dictionary<string, ZFileInfo> written = ZFileInfo.ReadPathMd5(PathSettings.FileMd5Path);
                    Dictionary<string, ZFileInfo> served = ZFileInfo.ReadPathMd5(Application.dataPath + "/VersionNew/FileMd5.inf");
                    Assert.Equal(served.OrderBy(kv => kv.Key).Select(kv => kv.Key + kv.Value.Md5), written.OrderBy(kv => kv.Key).Select(kv => kv.Key + kv.Value.Md5));
                    Assert.Equal(1f, AppUpgradeView.Instance.Progress);
                    Assert.Equal("1.0.1 / 1.0.1", AppUpgradeView.Instance.Version);
                }
                finally
                {
                    Clean();
                }
            }
        }

        [Fact]
        public void EqualVersionsDownloadNothingButTheVersionZip()
        {
            using (TestServer server = new TestServer())
            {
                try
                {
                    Release(server, "1.0.0");
                    TestGame.Start(s => { server.Use(); Launch(s, false, true); });
                    TestGame.Until(() => TestGame.Logged("OnMainStart").Count > 0);

                    // With equal versions only newversion.zip is fetched, and no file is changed
                    // or removed.
                    Assert.Equal(new[] { "newversion.zip" }, Downloads());
                    string tools = PathSettings.DeCompressPath + "/" + Tools;
                    Assert.Equal("return { value = 'old' }", File.ReadAllText(tools + "upd_changed.lua"));
                    Assert.True(File.Exists(tools + "upd_removed.lua"));
                    Assert.Equal("1.0.0 / 1.0.0", AppUpgradeView.Instance.Version);
                }
                finally
                {
                    Clean();
                }
            }
        }

        [Fact]
        public void FailedDownloadIsLoggedAndReportedFalse()
        {
            using (TestServer server = new TestServer())
            {
                TestGame.Start(s => server.Use());
                // No file exists at this URL on the server, so the download fails.
                string url = server.Url + "/test/files/missing.zip";
                bool? ok = null;
                bool delivered = false;
                // This count serves as a baseline, so only view lines logged by this download are
                // counted.
                int shown = TestGame.Logged("[AppUpgradeView]").Count;
                // DowdLoad takes a bytes callback and a result callback; adding it to CoroutineMgr
                // lets the stepped frames drive it.
                IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<WWWTools>.Instance.DowdLoad(url, b => delivered = true, r => ok = r));
                TestGame.Until(() => ok != null);
                Assert.False(ok.Value);
                Assert.False(delivered);
                // The failure is logged once, as the URL followed by ERROR:.
                Assert.Single(TestGame.Logged(url + "ERROR:"));
                Assert.True(TestGame.Logged("[AppUpgradeView]").Count > shown, "no progress shown while downloading");

                // An archive that is not there is logged and its unzip ends.
                string zip = PathSettings.BuildBaseToLocalPath + "/base.zip";
                // IsFinished is reset first, or the wait would end at once if an earlier unzip had
                // left it true.
                IManager<CompressMgr>.Instance.IsFinished = false;
                IManager<CoroutineMgr>.Instance.AddCoroutine(IManager<CompressMgr>.Instance.FirstDeCompressHandle());
                TestGame.Until(() => IManager<CompressMgr>.Instance.IsFinished);
                // No base.zip exists here, so the missing path is logged once and IsFinished is
                // still set.
                Assert.Single(TestGame.Logged("DeCompress path not been found :" + zip));
            }
        }

        static Dictionary<string, ZFileInfo> List(params string[] nameAndMd5)
        {
            Dictionary<string, ZFileInfo> m = new Dictionary<string, ZFileInfo>();
            // Arguments come in name, md5 pairs; List("a","1") maps "a" to a ZFileInfo built as
            // (md5 "1", name "a", path under dataPath/x).
            for (int i = 0; i < nameAndMd5.Length; i += 2) m[nameAndMd5[i]] = new ZFileInfo(nameAndMd5[i + 1], nameAndMd5[i], Application.dataPath + "/x/" + nameAndMd5[i]);
            return m;
        }

        [Fact]
        public void CompareMd5MarksRemovedFilesDeleteAndNewOrChangedFilesUpdate()
        {
            // Unchanged entries are left out, so same gives no entry (count 3); changed (2 to 9)
            // and added map to Update, and removed maps to Delete.
            Dictionary<string, ZFileInfo.FileCompareStatus> diff = ZFileInfo.CompareMd5(List("same", "1", "changed", "2", "removed", "3"), List("same", "1", "changed", "9", "added", "4"));
            Assert.Equal(3, diff.Count);
            Assert.Equal(ZFileInfo.FileCompareStatus.Update, diff["changed"]);
            Assert.Equal(ZFileInfo.FileCompareStatus.Update, diff["added"]);
            Assert.Equal(ZFileInfo.FileCompareStatus.Delete, diff["removed"]);
        }

        [Fact]
        public void ReadersRefuseFilesHoldingOtherTypes()
        {
            string file = Path.Combine(TestGame.Root, "upd_other.inf");
            try
            {
                // Three serializable types that neither reader expects.
                foreach (object other in new object[] { new Version(1, 2), new Dictionary<string, int> { { "a", 1 } }, new System.Collections.ObjectModel.Collection<string>() })
                {
                    using (FileStream s = File.Create(file))
#pragma warning disable SYSLIB0011
                        new BinaryFormatter().Serialize(s, other);
#pragma warning restore SYSLIB0011
                    // VersionInfo must throw SerializationException itself; for ZFileInfo any
                    // exception type is accepted, as long as the message matches.
                    Assert.Contains("Type not allowed", Assert.Throws<SerializationException>(() => VersionInfo.ReadVersionByPath(file)).Message);
                    Assert.Contains("Type not allowed", Assert.ThrowsAny<Exception>(() => ZFileInfo.ReadPathMd5(file)).Message);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ZFileInfoPathsAreRelativeToTheDataPath()
        {
            // Backslashes around RuntimeEncrypt check that mixed separators still map onto
            // DeCompressPath.
            ZFileInfo info = new ZFileInfo("m", "a.lua", (Application.dataPath + "/RuntimeEncrypt/64/Lua/a.lua").Replace("/RuntimeEncrypt/", "\\RuntimeEncrypt\\"));
            Assert.Equal(PathSettings.DeCompressPath + "/RuntimeEncrypt/64/Lua/a.lua", info.CreatePath);
            Assert.Equal(PathSettings.DeCompressPath + "/RuntimeEncrypt/64/Lua", info.DecompressPath);
            // The download path is the file name plus .zip directly in the download folder,
            // without any subfolder.
            Assert.Equal(PathSettings.DownLoadFolderPath + "a.lua.zip", info.DownloadPath);
        }

        [Fact]
        public void WritePathMd5HashesEveryFileButMetaAndStopsAtAMissingFolder()
        {
            string dir = Path.Combine(TestGame.Root, "upd_build");
            string list = Path.Combine(TestGame.Root, "upd_list.inf");
            try
            {
                Write(dir + "/sub/abc.txt", "abc");
                // The .meta file is skipped; sub/abc.txt is listed under its bare file name.
                Write(dir + "/abc.txt.meta", "x");
                Assert.True(ZFileInfo.WritePathMd5(new[] { dir }, list));
                Dictionary<string, ZFileInfo> read = ZFileInfo.ReadPathMd5(list);
                Assert.Equal(new[] { "abc.txt" }, read.Keys);
                // This is the MD5 of the three bytes "abc".
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", read["abc.txt"].Md5);
                File.Delete(list);
                // One missing folder makes the whole write return false and leaves no list file.
                Assert.False(ZFileInfo.WritePathMd5(new[] { dir, dir + "/none" }, list));
                Assert.False(File.Exists(list));
                // Hashing a missing file throws with a message that names GetMD5HashFromFile.
                Assert.Contains("GetMD5HashFromFile() fail", Assert.ThrowsAny<Exception>(() => ZFileInfo.GetMd5HashFromFile(dir + "/none.txt")).Message);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                File.Delete(list);
            }
        }
    }
}
