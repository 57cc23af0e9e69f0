/*
 * Runs the level download and unzip queues inside a started game. Each test either lays a zip at
 * the path the game would save the download to, or leaves the file out. It then queues items on
 * LevelQueue or BatchDownloadQueue, starts the queue and runs frames until the queue's quit event
 * reports a message. The constructor starts the game first, so MainScene is active before any
 * queue runs.
 */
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
            // Sleeping 2 ms in each frame lets the unzip worker threads make progress. A queue
            // that never quits fails after 2000 frames, which is at least 4 seconds of sleep.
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
                    // Names ending in a slash are folder entries and get no bytes; every other
                    // entry gets one byte.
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
        public void LevelWithoutItsFirstSceneQuitsWithAMessage()
        {
            LocalLevelResInfo level = Level("8.zip");
            // The zip holds the resource_android folder but no scene_1, so the later check for
            // scene_1 finds nothing.
            WriteZip(PathHelper.GetDownloadSavePath(level.LevelFile), "resource_android/", "resource_android/other");
            string quit = null;
            LevelQueue queue = new LevelQueue { GameId = 7 };
            queue.OnQueueQuit += (sender, e) => quit = e.Msg;
            queue.AddItem(new UnZipResQueueItem(level, false));
            queue.AddItem(new FileExistQueueItem(level, false, "scene_1"));

            queue.Start();
            Assert.True(RunUntilReal(() => quit != null));
            Assert.Equal("关卡资源不存在，请重新下载！", quit);
            // After the quit, the level is still not marked as unzipped.
            Assert.False(level.IsUnZiped);
        }

        [Fact]
        public void RecommendedLevelMissingOnTheServerQuitsAndWaitsForAnotherDownload()
        {
            // No file is placed under ApiDir for res/4.zip, so the download from the test server
            // fails.
            RecommendResInfo missing = new RecommendResInfo { LevelId = 4, LevelFile = Api.BaseUrl + "res/4.zip", SavePath = Path.Combine(DataDir, "rec", "4.zip") };
            string quit = null;
            BatchDownloadQueue queue = new BatchDownloadQueue { LevelId = 4 };
            queue.OnQueueQuit += (id, msg) => quit = msg;
            queue.AddItem(new BatchDownloadItem(missing, false));

            queue.Start();
            Assert.True(RunUntilReal(() => quit != null));
            // The failed item is set back to WaitDownload, which leaves it free for a later
            // download.
            Assert.Equal(DownloadStatus.WaitDownload, missing.DownloadStatus);
        }
    }
}
