using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Text;

namespace GalroTro.DALDemo
{
    public class Core
    {
        private static readonly Aes aes = Aes.Create();
        private static readonly byte[] iv = Encoding.UTF8.GetBytes("GalroTro.DAL.IV.");

        static Core()
        {
            aes.Key = Encoding.UTF8.GetBytes("GalroTro.DALDemo.Core.AES256.Key");
        }

        public int ExecuteNonQuery(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return CreateCommand(cmdText, commandParameters).ExecuteNonQuery(CommandBehavior.CloseConnection);
        }

        public SQLiteDataReader ExecuteReader(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return CreateCommand(cmdText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public object ExecuteScalar(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return CreateCommand(cmdText, commandParameters).ExecuteScalar(CommandBehavior.CloseConnection);
        }

        public string Encrypt(string str)
        {
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(str), iv));
        }

        public string Decrypt(string str)
        {
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(str), iv));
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
