// Stand-in for the account tables of WebMatrix.WebData (ASP.NET Web Pages 2), which no registry serves:
// accounts with hashed passwords, and roles, kept in one JSON file under App_Data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace WebMatrix.WebData
{
    internal class AccountStore
    {
        private static readonly object Sync = new object();
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "accounts.json");

        public Dictionary<string, string> Passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, List<string>> Roles = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Runs an action on the accounts, read from the file and written back afterwards.
        /// </summary>
        public static T Use<T>(Func<AccountStore, T> action)
        {
            lock (Sync)
            {
                var store = new AccountStore();
                if (File.Exists(FilePath))
                    JsonConvert.PopulateObject(File.ReadAllText(FilePath), store);
                var result = action(store);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(store, Formatting.Indented));
                return result;
            }
        }

        public static string Hash(string password)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Convert.ToBase64String(salt) + ":" + Derive(password, salt);
        }

        public static bool Verify(string password, string hash)
        {
            var parts = hash.Split(':');
            return Derive(password, Convert.FromBase64String(parts[0])) == parts[1];
        }

        private static string Derive(string password, byte[] salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

        public string[] UsersIn(string role)
        {
            List<string> users;
            return Roles.TryGetValue(role, out users) ? users.ToArray() : new string[0];
        }
    }
}
