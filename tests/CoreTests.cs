/*
 * Checks encryption round trips and parameterized SQL against the GalroTro.db file, and expects
 * failures to arrive wrapped in TargetInvocationException.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using GalroTro.BLLDemo;
using Xunit;

namespace GalroTro.Tests
{
    public class CoreTests
    {
        [Fact]
        public void EncryptAndDecrypt()
        {
            string encrypted = Core.Encrypt("1234567890_0");
            // A fresh random IV on each call makes two encryptions of the same text differ.
            Assert.NotEqual(encrypted, Core.Encrypt("1234567890_0"));
            Assert.Equal("1234567890_0", Core.Decrypt(encrypted));
            Assert.Throws<TargetInvocationException>(() => Core.Decrypt("not cipher"));
        }

        [Fact]
        public void RunSqlWithParameters()
        {
            // Recreating the table first makes id 1 and a count of 1 hold on every run.
            Core.ExecuteNonQuery("DROP TABLE IF EXISTS person; CREATE TABLE person (id INTEGER PRIMARY KEY, name TEXT)", null);
            Assert.Equal(1, Core.ExecuteNonQuery("INSERT INTO person (name) VALUES (@name)", new List<SQLiteParameter> { new SQLiteParameter("@name", "Tro") }));
            Assert.Equal(1L, Core.ExecuteScalar("SELECT COUNT(*) FROM person", null));
            // The using block disposes the reader, which closes the connection opened for this
            // query.
            using (SQLiteDataReader reader = Core.ExecuteReader("SELECT name FROM person WHERE id = @id", new List<SQLiteParameter> { new SQLiteParameter("@id", 1) }))
            {
                Assert.True(reader.Read());
                Assert.Equal("Tro", reader.GetString(0));
            }
            Assert.Throws<TargetInvocationException>(() => Core.ExecuteScalar("SELECT * FROM missing", null));
        }
    }
}
