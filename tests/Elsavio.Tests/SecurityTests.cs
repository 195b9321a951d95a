/*
 * Checks two security helpers. Text and bytes sealed by Cryptography must come back unchanged
 * under the same password and not under another. HashComputer must give one hash for a string, its
 * UTF-8 bytes and a stream of them, and that hash must differ from the plain MD5 hex digest while
 * keeping its 32-character length.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Cysanor.Security;
using Xunit;

namespace Elsavio.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheInputBackOnlyWithTheSamePassword()
        {
            var crypto = new Cryptography();
            var text = new MemoryStream();
            // The non-ASCII characters check that text beyond single-byte characters survives the
            // round trip.
            crypto.Encrypt("hello 世界", "pw", text);
            // Encrypt leaves the stream at its end, so rewinding lets Decrypt read the sealed text
            // from the first byte.
            text.Position = 0;
            Assert.Equal("hello 世界", crypto.Decrypt(text, "pw"));

            var bytes = new MemoryStream();
            crypto.EncryptBinary(new byte[] { 1, 2, 3, 250 }, "pw", bytes);
            // The sealed bytes are copied once, and each decrypt gets a fresh stream that starts
            // at position zero.
            byte[] sealedBytes = bytes.ToArray();
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, crypto.DecryptBinary(new MemoryStream(sealedBytes), "pw"));
            byte[] withOther;
            // A wrong password may either throw or yield other bytes; mapping the exception to
            // null lets one NotEqual accept both outcomes.
            try { withOther = crypto.DecryptBinary(new MemoryStream(sealedBytes), "other"); }
            catch (CryptographicException) { withOther = null; }
            Assert.NotEqual(new byte[] { 1, 2, 3, 250 }, withOther);
        }

        [Fact]
        public void HashOfStringBytesAndStreamAgreeAndIsPrefixed()
        {
            var hasher = new HashComputer();
            byte[] utf8 = Encoding.UTF8.GetBytes("payload");
            var stream = new MemoryStream(utf8);
            string hash = hasher.ComputeHash("payload");
            Assert.Equal(hash, hasher.ComputeHash(utf8));
            Assert.Equal(hash, hasher.ComputeHash(stream));
            // Hashing a stream must leave its position where it was, here at the start.
            Assert.Equal(0, stream.Position);
            using (var md5 = MD5.Create())
            {
                var plain = new StringBuilder();
                foreach (byte b in md5.ComputeHash(utf8)) plain.Append(b.ToString("x2"));
                Assert.NotEqual(plain.ToString(), hash);
                Assert.Equal(32, hash.Length);
            }
        }
    }
}
