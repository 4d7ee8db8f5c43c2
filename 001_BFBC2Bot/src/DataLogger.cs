/*
 * Writes timestamped HTML log lines into a Logs folder under the working directory when logging is
 * enabled. A stopwatch tracks the age of the current file. Log starts a new file once that file is
 * older than 12 minutes, and each new file triggers a pruning pass that deletes existing logs
 * until their total is no more than 50 MiB. Log locks the instance, so threads write one line at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace BFBC2Bot
{
    class DataLogger
    {
        /// <summary>
        /// 50 MiB, that is 52,428,800 bytes, summed across all files in Logs.
        /// </summary>
        const Int64 MaxLogFilesSize = 50 * 1024 * 1024;
        /// <summary>
        /// In milliseconds: 720,000 ms is 12 minutes per file.
        /// </summary>
        const Int64 LogLifeSpan = 720 * 1000;
        Stopwatch   Timer;
        String      LogFileName;
        Boolean     Enabled;

        public DataLogger(Boolean E)
        {
            Enabled = E;

            if(Enabled)
            {
                Timer = new Stopwatch();
                Timer.Start();
                
                CreateNewLog();
            }
        }

        /// <summary>
        /// Restarts the file clock and names the new file from the current local time, with ':' and
        /// '/' replaced so the name is valid on disk. Existing files are summed, then removed from
        /// the front of the listing until the total is within the limit. The new file has not been
        /// written yet, so it is not counted.
        /// </summary>
        private void CreateNewLog()
        {
            Int64 Size = 0;
            Timer.Restart();
            Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\Logs");
            List<String> Files = new List<string>(Directory.GetFiles(Directory.GetCurrentDirectory() + "\\Logs"));
            Dictionary<String, Int64> Sizes = new Dictionary<string, long>();
            LogFileName = @"Logs\" + DateTime.Now.ToString().Replace(':', ';').Replace('/', '-') + ".html";

            try
            {
                foreach(var File in Files)
                {
                    FileInfo Info = new System.IO.FileInfo(File);
                    Size += Info.Length;
                    Sizes[File] = Info.Length;
                }

                // Example: files of 30 MiB and 25 MiB total 55 MiB, so the first listed file is
                // deleted, leaving 25 MiB.
                while(Size > MaxLogFilesSize)
                {
                    Size -= Sizes[Files.First()];
                    File.Delete(Files.First());
                    Files.RemoveAt(0);
                }
            }
            catch(Exception e)
            {
                // When CreateNewLog was reached from Log, this call re-enters the lock already
                // held by the same thread, which Monitor allows.
                Log("Error while trying to delete excess log files: " + e);
            }
        }

        public void Log(String Line)
        {
            StreamWriter F;

            // When logging is disabled, nothing is written and no file is touched. Otherwise the
            // file is opened and closed for every line.
            if(Enabled) lock(this)
            {
                if(Timer.ElapsedMilliseconds > LogLifeSpan) CreateNewLog();

                F = File.AppendText(LogFileName);
                // Each line shows the wall-clock time and the milliseconds since the current file
                // was started, e.g. [<time>, 1500].
                F.WriteLine("<PRE><FONT COLOR=\"#FF0000\">[" + DateTime.Now.ToString() +
                    ", " + Timer.ElapsedMilliseconds + "]</FONT> " + Line + "</PRE>");
                F.Close();
            }
        }

        public void LogIrcMsg(IrcDotNet.IrcClient.IrcMessage Msg)
        {
            if(Enabled)
            {
                // Reads the first two message parameters as origin and text, so the message needs
                // at least two.
                String LogLine = "From IRC Server:\nPrefix:  " + Msg.Prefix + "\n" + "Origin:  " +
                    Msg.Parameters[0] + "\n" +
                    "Command: " + Msg.Command + "\n" + "Message: " +
                    Msg.Parameters[1];

                Log(LogLine);
            }
        }
    }
}
