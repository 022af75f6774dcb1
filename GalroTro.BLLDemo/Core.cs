/*
 * Routes SQLite command execution and string encryption through an object taken from a
 * GalroTroCoreClr instance, calling its methods by name through reflection. The object and method
 * handles are looked up once, on first use of Core, and each wrapper passes its arguments on
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;

namespace GalroTro.BLLDemo
{
    public class Core
    {
        /// <summary>
        /// Static initializers run in order, so this object must exist before the lookups below; an
        /// exception here surfaces as TypeInitializationException.
        /// </summary>
        private static readonly object dalClassObj = new GalroTroCoreClr().dalClassObj;
        /// <summary>
        /// GetMethod returns null if no public method has this name, and throws if several
        /// overloads do.
        /// </summary>
        private static readonly MethodInfo dalEncrypt = dalClassObj.GetType().GetMethod("Encrypt");
        private static readonly MethodInfo dalDecrypt = dalClassObj.GetType().GetMethod("Decrypt");
        private static readonly MethodInfo dalExecuteNonQuery = dalClassObj.GetType().GetMethod("ExecuteNonQuery");
        private static readonly MethodInfo dalExecuteReader = dalClassObj.GetType().GetMethod("ExecuteReader");
        private static readonly MethodInfo dalExecuteScalar = dalClassObj.GetType().GetMethod("ExecuteScalar");

        public static int ExecuteNonQuery(string cmdText, List<SQLiteParameter> commandParameters)
        {
            // Exceptions from the invoked method arrive wrapped in TargetInvocationException.
            return Convert.ToInt32(dalExecuteNonQuery.Invoke(dalClassObj, new object[] { cmdText, commandParameters }));
        }

        public static SQLiteDataReader ExecuteReader(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return (SQLiteDataReader)dalExecuteReader.Invoke(dalClassObj, new object[] { cmdText, commandParameters });
        }

        public static object ExecuteScalar(string cmdText, List<SQLiteParameter> commandParameters)
        {
            return dalExecuteScalar.Invoke(dalClassObj, new object[] { cmdText, commandParameters });
        }

        public static string Encrypt(string str)
        {
            // A null result from the invoked method makes ToString throw.
            return dalEncrypt.Invoke(dalClassObj, new object[] { str }).ToString();
        }

        public static string Decrypt(string str)
        {
            return dalDecrypt.Invoke(dalClassObj, new object[] { str }).ToString();
        }
    }
}
