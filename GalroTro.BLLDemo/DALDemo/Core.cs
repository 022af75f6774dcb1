/*
 * Wraps SQLite access to GalroTro.db and AES-CBC string encryption. Each query method gets a
 * freshly opened connection from CreateCommand and closes it through
 * CommandBehavior.CloseConnection; Encrypt and Decrypt share one static Aes keyed from
 * GalroTro.key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalroTro.DALDemo
{
    public class Core
    {
        private static readonly Aes aes = Aes.Create();

        /// <summary>
        /// A missing key file is seeded with the randomly generated key, and the file then always
        /// supplies the key, so ciphertext stays readable after restarts.
        /// </summary>
        static Core()
        {
            if (!File.Exists("GalroTro.key"))
            {
                File.WriteAllBytes("GalroTro.key", aes.Key);
            }
            aes.Key = File.ReadAllBytes("GalroTro.key");
        }

        public int ExecuteNonQuery(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return CreateCommand(cmdText, commandParameters).ExecuteNonQuery(CommandBehavior.CloseConnection);
        }

        public SQLiteDataReader ExecuteReader(string cmdText, List<SQLiteParameter> commandParameters)
        {
            // The connection closes only when the caller disposes the returned reader.
            return CreateCommand(cmdText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public object ExecuteScalar(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return CreateCommand(cmdText, commandParameters).ExecuteScalar(CommandBehavior.CloseConnection);
        }

        public string Encrypt(string str)
        {
            // The result is base64 of a fresh 16-byte IV followed by the ciphertext: a 12-byte
            // input pads to 16, giving 32 bytes and 44 characters.
            byte[] iv = RandomNumberGenerator.GetBytes(16);
            return Convert.ToBase64String([.. iv, .. aes.EncryptCbc(Encoding.UTF8.GetBytes(str), iv)]);
        }

        public string Decrypt(string str)
        {
            byte[] bytes = Convert.FromBase64String(str);
            // Splits the 16-byte IV prefix from the ciphertext in the layout Encrypt writes.
            return Encoding.UTF8.GetString(aes.DecryptCbc(bytes.AsSpan(16), bytes.AsSpan(0, 16)));
        }

        private static SQLiteCommand CreateCommand(string cmdText, List<SQLiteParameter> commandParameters)
        {
            SQLiteCommand command = new SQLiteCommand(cmdText, new SQLiteConnection("Data Source=GalroTro.db"));
            command.Connection.Open();
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters.ToArray());
            }
            return command;
        }
    }
}
