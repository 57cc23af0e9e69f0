using System;
using System.IO;
using System.Threading;
using DORSAVIK;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DownloadTests : GameTest
    {
        public DownloadTests()
        {
            StartGame();
        }

        /// <summary>Frames with a little real time each: unzips run on worker threads.</summary>
        static bool RunUntilReal(Func<bool> condition)
        {
            return Engine.RunUntil(() => { Thread.Sleep(2); return condition(); }, 2000);
        }

        static void WriteZip(string path, params string[] entries)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                foreach (string entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry));
                    if (!entry.EndsWith("/"))
                        zip.Write(new byte[] { 7 }, 0, 1);
                }
            }
        }

        LocalLevelResInfo Level(string zipName)
        {
            return new LocalLevelResInfo { GameId = 7, LevelFile = Api.BaseUrl + "levels/" + zipName, DownloadStatus = DownloadStatus.WaitDownload };
        }

        [Fact]
        public void LevelZipIsDownloadedThenUnzippedAndChecked()
        {
            WriteZip(Path.Combine(ApiDir, "levels", "7.zip"), "resource_android/", "resource_android/scene_1");
            LocalLevelResInfo level = Level("7.zip");
            string completed = null;
            Downloader.getInstance().CompleteCallback = id => completed = id;
            Downloader.getInstance().Add(level);

            Downloader.getInstance().StartDownload();
            Assert.True(RunUntilReal(() => completed != null));
            Assert.True(File.Exists(PathHelper.GetDownloadSavePath(level.LevelFile)));

            bool done = false;
            LevelQueue queue = new LevelQueue { GameId = 7 };
            queue.OnQueueComplete += (sender, e) => done = true;
            queue.AddItem(new UnZipResQueueItem(level, false));
            queue.AddItem(new FileExistQueueItem(level, false, "scene_1"));
            queue.Start();
            Assert.True(RunUntilReal(() => done));
            Assert.True(File.Exists(PathHelper.GetResourceFilePath(7, "scene_1")));
            Assert.True(level.IsUnZiped);
        }

        [Fact]
        public void LevelWithoutItsFirstSceneQuitsWithAMessage()
        {
            LocalLevelResInfo level = Level("8.zip");
            WriteZip(PathHelper.GetDownloadSavePath(level.LevelFile), "resource_android/", "resource_android/other");
            string quit = null;
            LevelQueue queue = new LevelQueue { GameId = 7 };
            queue.OnQueueQuit += (sender, e) => quit = e.Msg;
            queue.AddItem(new UnZipResQueueItem(level, false));
            queue.AddItem(new FileExistQueueItem(level, false, "scene_1"));

            queue.Start();
            Assert.True(RunUntilReal(() => quit != null));
            Assert.Equal("关卡资源不存在，请重新下载！", quit);
            Assert.False(level.IsUnZiped);
        }

        [Fact]
        public void RecommendedLevelDownloadsUnzipsAndChecksInOrder()
        {
            WriteZip(Path.Combine(ApiDir, "res", "3.zip"), "game/", "game/scene_1");
            string unzipDir = Path.Combine(DataDir, "rec", "3") + "/";
            RecommendResInfo res = new RecommendResInfo { LevelId = 3, LevelFile = Api.BaseUrl + "res/3.zip", SavePath = Path.Combine(DataDir, "rec", "3.zip") };
            bool complete = false;
            string quit = null;
            BatchDownloadQueue queue = new BatchDownloadQueue { LevelId = 3 };
            queue.OnQueueComplete += id => complete = true;
            queue.OnQueueQuit += (id, msg) => quit = msg;
            queue.AddItem(new BatchDownloadItem(res, false));
            queue.AddItem(new BatchUnZipItem(res, false, res.SavePath, unzipDir));
            queue.AddItem(new BatchFileExistItem(res, false, unzipDir + "game/scene_1", "关卡资源"));

            queue.Start();
            Assert.True(RunUntilReal(() => complete || quit != null));
            Assert.True(complete, quit);
            Assert.Equal(DownloadStatus.DownloadComplete, res.DownloadStatus);
            Assert.True(res.IsUnZiped);

            RecommendResInfo missing = new RecommendResInfo { LevelId = 4, LevelFile = Api.BaseUrl + "res/4.zip", SavePath = Path.Combine(DataDir, "rec", "4.zip") };
            queue.LevelId = 4;
            queue.AddItem(new BatchDownloadItem(missing, false));
            queue.Start();
            Assert.True(RunUntilReal(() => quit != null));
            Assert.Equal(DownloadStatus.WaitDownload, missing.DownloadStatus);
        }
    }
}
