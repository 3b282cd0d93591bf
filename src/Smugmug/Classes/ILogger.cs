/*
 * A logging contract with Info, Trace, Debug, Warn and Fatal levels. Each level takes a plain
 * message or a format string with arguments, and Warn and Fatal also accept an exception.
 */
using System;

namespace Smugmug
{
    public interface ILogger
    {
        void Info(string message);

        void Info(string format, params object[] args);

        void Trace(string message);

        void Trace(string format, params object[] args);

        void Debug(string message);

        void Debug(string format, params object[] args);

        void Warn(string message);

        void Warn(string format, params object[] args);

        void Warn(Exception e);

        void Fatal(string message);

        void Fatal(string format, params object[] args);

        void Fatal(Exception e);
    }
}
