/*
 * Lists the logged-in user's albums on the console. Main wires a client from a web client, REST
 * protocol and ConsoleLogger, then opens a session with the API key, user id and password hash
 * from Config. It prints one line per album, and leaving the using block disposes the session.
 * ConsoleLogger sends warnings and faults to standard error and ignores the other levels.
 */
using System;

namespace Smugmug.Example
{
    /// <summary>
    /// Logs in with the user id and password hash from App.config, lists the user's albums and logs out.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var client = new SmugmugClient(new WebClient(), new RestProtocol(), new ConsoleLogger());

            using (var session = new SmugmugSession(client, new LoginWithHash(Config.ApiKey, Config.UserId.Value, Config.PasswordHash)))
            {
                foreach (Album album in session.GetAlbums())
                {
                    // A null Category prints as "no category", e.g. "Trips (no category): 3
                    // images".
                    Console.WriteLine("{0} ({1}): {2} images", album.Title,
                        album.Category == null ? "no category" : album.Category.Name, album.ImageCount);
                }
            }
        }
    }

    /// <summary>
    /// Writes warnings and faults to the console and drops the rest.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        /// <summary>
        /// Info, Trace and Debug messages are discarded.
        /// </summary>
        public void Info(string message) { }
        public void Info(string format, params object[] args) { }
        public void Trace(string message) { }
        public void Trace(string format, params object[] args) { }
        public void Debug(string message) { }
        public void Debug(string format, params object[] args) { }
        public void Warn(string message) { Console.Error.WriteLine("warning: " + message); }
        /// <summary>
        /// The formatted text is passed to Warn(string), so the "warning: " prefix is added once.
        /// </summary>
        public void Warn(string format, params object[] args) { Warn(string.Format(format, args)); }
        /// <summary>
        /// Only the exception's Message is written, not its stack trace.
        /// </summary>
        public void Warn(Exception e) { Warn(e.Message); }
        public void Fatal(string message) { Console.Error.WriteLine("fault: " + message); }
        public void Fatal(string format, params object[] args) { Fatal(string.Format(format, args)); }
        public void Fatal(Exception e) { Fatal(e.Message); }
    }
}
