/*
 * Filters trace messages by level and formats them in C style. Each message that passes is handed,
 * once per registered output writer, to the command manager as an asynchronous CMD_TRACE_MESSAGE.
 * All the WriteLine variants funnel into Write, which checks the level first and formats only when
 * the check passes. The shared listener list is locked both when writers are added and while a
 * message is queued, so adding a writer cannot disturb an ongoing send.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Cubicreator.UIs;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Program tracer. A line at or above the set level goes to every listener (the Output window)
    /// through the command manager's queue (CMD_TRACE_MESSAGE). Texts take printf-style %s %d %f.
    /// </summary>
    public static class HyTrace
    {
        /// <summary>
        /// The default level is Verbose, so every message passes until SetLevel lowers it.
        /// </summary>
        private static TraceSwitch m_Switch = new TraceSwitch("HyTrace", "Cubicreator trace", "Verbose");
        private static List<HyFrmOutput.HyStringWriter> m_Listeners = new List<HyFrmOutput.HyStringWriter>();

        public static void SetLevel(TraceLevel eLevel)
        {
            m_Switch.Level = eLevel;
        }

        public static TraceLevel GetLevel()
        {
            return m_Switch.Level;
        }

        public static void AddListener(HyFrmOutput.HyStringWriter writer)
        {
            lock (m_Listeners)
            {
                m_Listeners.Add(writer);
            }
        }

        /// <summary>
        /// Same as WriteLineInfo: plain lines are traced at Info level.
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            Write(TraceLevel.Info, format, args);
        }

        public static void WriteLineInfo(string format, params object[] args)
        {
            Write(TraceLevel.Info, format, args);
        }

        public static void WriteLineWarning(string format, params object[] args)
        {
            Write(TraceLevel.Warning, format, args);
        }

        public static void WriteLineError(string format, params object[] args)
        {
            Write(TraceLevel.Error, format, args);
        }

        public static void WriteLineError(Exception e)
        {
            // The exception text becomes the format with no arguments, so any %d or %s inside it
            // stays as written, and only "%%" collapses to "%".
            Write(TraceLevel.Error, e.ToString(), null);
        }

        public static void WriteLineVerbose(string format, params object[] args)
        {
            Write(TraceLevel.Verbose, format, args);
        }

        private static void Write(TraceLevel eLevel, string format, object[] args)
        {
            // TraceLevel runs Off 0, Error 1, Warning 2, Info 3, Verbose 4. A message passes when
            // its level is no higher than the switch: with the switch at Warning, Info (3) is
            // dropped and Error (1) is sent.
            if (m_Switch.Level < eLevel)
                return;

            // Formatted once, outside the loop, so every listener receives the same text; with no
            // listeners nothing is queued.
            string strText = Tools.sprintf(format, args);
            lock (m_Listeners)
            {
                foreach (HyFrmOutput.HyStringWriter writer in m_Listeners)
                {
                    // Each command carries the target writer, the level, the text and the switch;
                    // the writing itself happens later on the command queue.
                    HyCommandManager.GetInstance().NotifyCommandAsync(null, HyCommandType.CMD_TRACE_MESSAGE,
                        new object[] { writer, eLevel, strText, m_Switch });
                }
            }
        }

        public static class Tools
        {
            /// <summary>
            /// Groups: 1 is an optional '-', 2 the width, 3 the precision after '.', and 4 the
            /// conversion letter or '%'.
            /// </summary>
            private static readonly Regex m_Format = new Regex(@"%(-?)(\d*)(?:\.(\d+))?([sdifxXc%])");

            /// <summary>
            /// C-style formatting: %s %c %d %i %x %X %f with optional '-', width and precision, %% for '%'.
            /// A conversion without a matching argument stays as written.
            /// </summary>
            public static string sprintf(string format, params object[] parameters)
            {
                // Arguments are consumed left to right across matches; the lambda advances this
                // shared counter.
                int nArg = 0;
                return m_Format.Replace(format, m =>
                {
                    char cType = m.Groups[4].Value[0];
                    if (cType == '%')
                        return "%";
                    // With too few arguments the rest stay literal: "%d of %d" with { 5 } gives "5
                    // of %d".
                    if (parameters == null || nArg >= parameters.Length)
                        return m.Value;

                    object o = parameters[nArg++];
                    string strValue;
                    if (cType == 'f')
                        strValue = Convert.ToDouble(o).ToString("F" + (m.Groups[3].Success ? m.Groups[3].Value : "6"), CultureInfo.InvariantCulture);
                    else if (cType == 'x' || cType == 'X')
                        strValue = Convert.ToInt64(o).ToString(cType.ToString());
                    else
                        strValue = Convert.ToString(o, CultureInfo.InvariantCulture);

                    int nWidth = m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value) : 0;
                    // Width only pads and never cuts: "%5d" of 42 gives "   42", "%-5d" gives "42
                    // ", and "%1d" of 123 stays "123".
                    return (m.Groups[1].Value == "-") ? strValue.PadRight(nWidth) : strValue.PadLeft(nWidth);
                });
            }
        }
    }
}
