/*
 * Checks the Encrypt helpers from outside: a round trip gives back the original bytes, and
 * decrypting arbitrary bytes throws.
 */
using System;
using System.Text;
using SymmetricEncrypt;
using Xunit;

namespace Home.Tests
{
    public class EncryptTests
    {
        [Fact]
        public void DecryptGivesBackWhatEncryptTook()
        {
            var input = Encoding.UTF8.GetBytes("{\"Account\":\"13800000000\",\"Password\":\"secret\"}");
            var cipher = Encrypt.ToEncrypt(input);
            // The cipher must differ from the input, so an identity transform fails the test.
            Assert.NotEqual(input, cipher);
            Assert.Equal(input, Encrypt.ToDecrypt(cipher));
        }

        [Fact]
        public void DecryptOfBytesThatAreNotDesOutputThrows()
        {
            Assert.ThrowsAny<Exception>(() => Encrypt.ToDecrypt(Encoding.UTF8.GetBytes("not des output")));
        }
    }
}
