/*
 * Implements each ILogger overload by appending one string to a single shared list, without
 * recording which level was used.
 */
using System;
using System.Collections.Generic;

namespace Smugmug.Tests
{
    /// <summary>
    /// The tests' own ILogger: it keeps every message, so a test can see what was logged.
    /// </summary>
    public class TestLogger : ILogger
    {
        /// <summary>
        /// All levels share this list in call order, so a test cannot tell levels apart.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public void Info(string message) { Messages.Add(message); }
        /// <summary>
        /// The format overloads build the text with string.Format and pass it to the plain
        /// overload, so each call adds exactly one entry. A format that does not match its args
        /// throws FormatException before anything is added.
        /// </summary>
        public void Info(string format, params object[] args) { Info(string.Format(format, args)); }
        public void Trace(string message) { Messages.Add(message); }
        public void Trace(string format, params object[] args) { Trace(string.Format(format, args)); }
        public void Debug(string message) { Messages.Add(message); }
        public void Debug(string format, params object[] args) { Debug(string.Format(format, args)); }
        public void Warn(string message) { Messages.Add(message); }
        public void Warn(string format, params object[] args) { Warn(string.Format(format, args)); }
        /// <summary>
        /// An exception is stored as its ToString text, which includes its type, message and stack
        /// trace.
        /// </summary>
        public void Warn(Exception e) { Messages.Add(e.ToString()); }
        public void Fatal(string message) { Messages.Add(message); }
        public void Fatal(string format, params object[] args) { Fatal(string.Format(format, args)); }
        public void Fatal(Exception e) { Messages.Add(e.ToString()); }
    }
}
