/*
 * Reads library settings from the application's appSettings and falls back to defaults written in
 * the code when a key is missing or its value cannot be used. Each property passes a fixed key and
 * its default to GetString or GetInt32. GetSavedAlbums parses one setting into a map from album
 * number to name. Nothing is cached, so every property access reads ConfigurationManager again.
 */
using System;
using System.Configuration;
using System.Collections.Generic;

namespace Smugmug
{
    public static class Config
    {
        public static string ServiceVersion
        {
            get
            {
                string key = "Smugmug.ServiceVersion";
                string defaultValue = "1.2.2";

                return GetString(key, defaultValue);
            }
        }

        public static string Host
        {
            get
            {
                string key = "Smugmug.Host";
                string defaultValue = "api.smugmug.com";

                return GetString(key, defaultValue);
            }
        }

        public static string ApiKey
        {
            get
            {
                string key = "Smugmug.ApiKey";
                // With no setting, ApiKey is an empty string rather than null, so callers must
                // test for emptiness.
                string defaultValue = "";

                return GetString(key, defaultValue);
            }
        }

        public static string PasswordHash
        {
            get
            {
                string key = "Smugmug.PasswordHash";
                string defaultValue = "";

                return GetString(key, defaultValue);
            }
        }

        public static int? UserId
        {
            get
            {
                string key = "Smugmug.UserId";
                // Null rather than zero when the setting is missing or is not a valid integer.
                int? defaultValue = null;

                return GetInt32(key, defaultValue);
            }
        }

        public static Dictionary<int, String> GetSavedAlbums()
        {
            var dict = new Dictionary<int, String>();
            // The expected format is comma-separated "id;name" entries, so "12;Trip,7;Home" gives
            // {12: "Trip", 7: "Home"}.
            String saved = GetString("SavedAlbums", "");
            if (String.IsNullOrEmpty(saved))
            {
                return dict;
            } 
            String[] entries = saved.Split(',');
            String[] parts;
            int key;
            foreach (String entry in entries)
            {
                parts = entry.Split(';');
                // An entry with no semicolon or a non-numeric id is skipped, and any parts after
                // the second are ignored.
                if (parts.Length > 1 && Int32.TryParse(parts[0], out key))
                {
                    // Dictionary.Add throws on a repeated id, so "1;A,1;B" fails instead of
                    // keeping one entry.
                    dict.Add(key, parts[1]);
                }
            }
            return dict;
        }

        public static int? GetInt32(string key, int? defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            int result;
            // int.TryParse fails on null and on out-of-range text such as "99999999999", and both
            // return the default.
            if (int.TryParse(value, out result))
            {
                return result;
            }

            return defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            // An empty value counts as missing, so a blank setting yields the default.
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            return value;
        }

        public static bool? GetBoolean(string key, bool? defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            bool result;
            // bool.TryParse accepts "true" or "false" in any letter case; "1", "yes" and null fall
            // back to the default.
            if (bool.TryParse(value, out result))
            {
                return result;
            }

            return defaultValue;
        }
    }
}
