using System.IO;
using Xunit;
using ZENRIREN.Utility;

namespace ZENRIREN.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void IniAccessHelper_ReadsBackWhatItWrote_AndGivesTheDefaultForAMissingFileOrKey()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "settings.ini");
            Assert.Equal("1.0.1706.1", IniAccessHelper.GetString(file, "appSetting", "version", "1.0.1706.1"));

            IniAccessHelper.WriteString(file, "appSetting", "version", "1.0.1708.1");
            IniAccessHelper.WriteString(file, "other", "version", "9");
            IniAccessHelper.WriteString(file, "appSetting", "version", "1.0.1708.2");

            Assert.Equal("1.0.1708.2", IniAccessHelper.GetString(file, "appSetting", "version", "x"));
            Assert.Equal("9", IniAccessHelper.GetString(file, "other", "version", "x"));
            Assert.Equal("x", IniAccessHelper.GetString(file, "appSetting", "missing", "x"));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void CrypDecrypt_UndoesEncrypt()
        {
            const string text = "Server=127.0.0.1;Port=3308;Database=ppserver;店铺";
            var cipher = Cryp.Encrypt(text, "KEY00000", "IV000000");

            Assert.NotEqual(text, cipher);
            Assert.Equal(text, Cryp.Decrypt(cipher, "KEY00000", "IV000000"));
        }
    }
}
