/*
 * Unit tests for the reply parsing in JsonDataHelper and JsonDataConverter, the file writing,
 * unzipping and name-hash checks in FileUtil, and the time and MD5 conversions in DataConverter.
 * Each helper is called directly with literal input and its result is checked. FileUtilTests gives
 * every test its own folder under the temp path, made in the constructor and deleted recursively
 * in Dispose, because xUnit builds a new class instance for each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using Xunit;

namespace Game.Tests
{
    public class JsonDataHelperTests
    {
        readonly JsonDataHelper helper = new JsonDataHelper();

        [Fact]
        public void ModelIsReadFromDataWhenErrCodeIsZero()
        {
            // An err_code of 0 maps to ApiOk, and the res and app keys of the data object fill
            // AppRecommendRes and AppList, so 5 and 7 come back in those properties.
            var info = helper.GetModel<CommonCacheTimeInfo>(true, "{\"err_code\":0,\"data\":{\"res\":5,\"app\":7}}");

            Assert.Equal(ApiModelInfo<CommonCacheTimeInfo>.ApiOk, info.Code);
            Assert.Equal(5, info.Data.AppRecommendRes);
            Assert.Equal(7, info.Data.AppList);
        }

        [Fact]
        public void ErrorCodeCarriesTheServerMessage()
        {
            // A non-zero err_code is copied into Code unchanged and err_msg goes into ErrMsg. Data
            // stays null here, which differs from the ok-but-no-array case below, where Data is an
            // empty list.
            var info = helper.GetModelList<CommonCacheTimeInfo>(true, "{\"err_code\":40001,\"err_msg\":\"token expired\"}");

            Assert.Equal(40001, info.Code);
            Assert.Equal("token expired", info.ErrMsg);
            Assert.Null(info.Data);
        }

        [Fact]
        public void DataThatIsNotAnObjectFailsWithTheWholeReply()
        {
            string reply = "{\"err_code\":0,\"data\":\"x\"}";
            // The err_code is 0, but data is a string and not an object. The test expects -1, with
            // the entire reply, and not only the data value, in ErrMsg.
            var info = helper.GetModel<CommonCacheTimeInfo>(true, reply);

            Assert.Equal(-1, info.Code);
            Assert.Equal(reply, info.ErrMsg);
        }

        [Fact]
        public void ListWithoutArrayDataIsEmptyAndOk()
        {
            // For a list, an err_code of 0 with null data is still ApiOk and gives an empty,
            // non-null Data.
            var info = helper.GetModelList<CommonCacheTimeInfo>(true, "{\"err_code\":0,\"data\":null}");

            Assert.Equal(ApiModelListInfo<CommonCacheTimeInfo>.ApiOk, info.Code);
            Assert.Empty(info.Data);
        }

        [Fact]
        public void FailedTransferKeepsItsTextAsTheMessage()
        {
            // False marks the transfer itself as failed, so the text is not read as JSON: the test
            // expects code -1 with that text as ErrMsg.
            var info = helper.GetIntValue(false, "Cannot connect to destination host");

            Assert.Equal(-1, info.Code);
            Assert.Equal("Cannot connect to destination host", info.ErrMsg);
        }

        [Fact]
        public void ReplyThatIsNotJsonThrows()
        {
            // An HTML error page is not turned into a -1 result: the LitJson parse exception
            // reaches the caller.
            Assert.ThrowsAny<JsonException>(() => helper.GetModel<CommonCacheTimeInfo>(true, "<html>502 Bad Gateway</html>"));
        }

        [Fact]
        public void JsonBooleansAndNumbersReadAsBool()
        {
            // GetBool is given four value kinds: a JSON true, a JSON false, the number 1 and the
            // string TRUE in upper case.
            JsonData json = JsonMapper.ToObject("{\"t\":true,\"f\":false,\"one\":1,\"s\":\"TRUE\"}");

            Assert.True(JsonDataConverter.GetBool(json, "t"));
            // The third argument is the default; a false that is present wins over a default of
            // true.
            Assert.False(JsonDataConverter.GetBool(json, "f", true));
            Assert.True(JsonDataConverter.GetBool(json, "one"));
            Assert.True(JsonDataConverter.GetBool(json, "s"));
            Assert.True(JsonDataConverter.GetBool(json, "missing", true));
        }

        [Fact]
        public void ActionSucceedsOnlyOnDataSuccess()
        {
            // Succeed needs both an err_code of 0 and data equal to the string success.
            Assert.True(helper.ApiAction(true, "{\"err_code\":0,\"data\":\"success\"}").Succeed);

            // An err_code of 0 alone is not enough: any other data value fails, and err_msg is
            // still passed through.
            var failed = helper.ApiAction(true, "{\"err_code\":0,\"data\":\"done\",\"err_msg\":\"no\"}");
            Assert.False(failed.Succeed);
            Assert.Equal("no", failed.ErrMsg);
        }
    }

    public class FileUtilTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "fileutil-" + Guid.NewGuid().ToString("N"));

        public FileUtilTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SafeWriteReplacesTheFileThroughATempCopy()
        {
            string path = Path.Combine(dir, "config.txt");
            File.WriteAllText(path, "old");

            // The final true asks for the write to go through a temporary file. The test expects
            // the text plus a line ending in the target, and the .temp file left beside it
            // afterwards.
            FileUtil.WriteToFile("new", path, true);

            Assert.Equal("new" + Environment.NewLine, File.ReadAllText(path));
            Assert.True(File.Exists(path + ".temp"));
        }

        [Fact]
        public void FailedWriteLeavesNoFile()
        {
            string path = Path.Combine(dir, "missing", "config.txt");

            // The missing parent folder is not created, so the write fails quietly: no exception
            // reaches the test and no file appears.
            FileUtil.WriteToFile("new", path, true);

            Assert.False(File.Exists(path));
        }

        [Fact]
        public void UnzipExtractsFoldersAndFiles()
        {
            // A folder entry ending in a slash, then a file inside it; the folder has to be
            // created for scene.txt to land there.
            string zip = MakeZip(("level/", null), ("level/scene.txt", "hello"));
            string target = Path.Combine(dir, "out");
            Directory.CreateDirectory(target);

            FileUtil.Upzip(zip, target);

            Assert.Equal("hello", File.ReadAllText(Path.Combine(target, "level", "scene.txt")));
        }

        [Fact]
        public void UnzipRefusesEntriesOutsideTheFolder()
        {
            // The entry name climbs one level above the target, so Upzip has to throw IOException
            // and write nothing into dir.
            string zip = MakeZip(("../evil.txt", "x"));
            string target = Path.Combine(dir, "out");
            Directory.CreateDirectory(target);

            Assert.Throws<IOException>(() => FileUtil.Upzip(zip, target));
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
        }

        [Fact]
        public void ZipNameMustBeItsHash()
        {
            // The hash of an empty file: 0x16 and SHA-1 of nothing, in URL-safe base64.
            string good = Path.Combine(dir, "Fto5o-5ea0sNMlW_75VgGJCv2AcJ.zip");
            File.WriteAllBytes(good, new byte[0]);
            string bad = Path.Combine(dir, "Fto5o-5ea0sNMlW_75VgGJCv2AcK.zip");
            File.WriteAllBytes(bad, new byte[0]);

            // The two names differ only in their last character, so only the first one matches the
            // recomputed hash.
            Assert.True(FileUtil.CheckZipMd5(good));
            Assert.False(FileUtil.CheckZipMd5(bad));
        }

        [Fact]
        public void LargeZipIsHashedByBlocks()
        {
            // One full 4 MiB block plus 10 bytes makes two blocks; the last byte is set so the
            // tail block is not all zeros.
            byte[] content = new byte[4 * 1024 * 1024 + 10];
            content[content.Length - 1] = 1;
            byte[] blocks;
            using (SHA1 sha1 = SHA1.Create())
            {
                // The expected name is built by hand: the SHA-1 of each block, concatenated, is 20
                // + 20 = 40 bytes.
                blocks = sha1.ComputeHash(content, 0, 4 * 1024 * 1024).Concat(sha1.ComputeHash(content, 4 * 1024 * 1024, 10)).ToArray();
                // The 40 block-hash bytes are hashed again and given a 0x96 prefix, where the
                // single empty file above uses 0x16.
                byte[] hash = new byte[] { 0x96 }.Concat(sha1.ComputeHash(blocks)).ToArray();
                // Base64 is made URL-safe by swapping + for - and / for _; a 21-byte hash gives
                // exactly 28 characters, so no padding appears.
                string name = Convert.ToBase64String(hash).Replace('+', '-').Replace('/', '_');
                string path = Path.Combine(dir, name + ".zip");
                File.WriteAllBytes(path, content);

                Assert.True(FileUtil.CheckZipMd5(path));
            }
        }

        string MakeZip(params (string name, string content)[] entries)
        {
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".zip");
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                foreach (var entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry.name));
                    // A null content marks a folder entry, which gets no bytes.
                    if (entry.content != null)
                    {
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(entry.content);
                        zip.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            return path;
        }
    }

    public class DataConverterTests
    {
        [Fact]
        public void TimeStampsRoundTripThroughText()
        {
            // 1700000000 seconds go to text and back through DateTime; they come back equal only
            // if the text keeps whole seconds and both conversions use the same time zone.
            string text = DataConverter.TimeStampToString(1700000000);

            Assert.Equal(1700000000, DataConverter.TimeToTimeStamp(DataConverter.StringToDateTime(text)));
        }

        [Fact]
        public void Md5IsLowerCaseHexWithLeadingZeros()
        {
            // The MD5 of a begins with 0c, which survives only if every byte is written as two
            // lowercase hex digits.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", DataConverter.StringToMd5("abc"));
            Assert.Equal("0cc175b9c0f1b6a831c399e269772661", DataConverter.StringToMd5("a"));
        }
    }
}
