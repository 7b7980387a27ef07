/*
 * Wraps a log message, prefixed with the current time, at spaces into lines of at most 48
 * characters for the first line and 38 for each later line. It then appends them to the main
 * form's lbLOG list box, indenting continuation lines with ten spaces. Calls made off the form's
 * thread are re-posted to it first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NTRU.GUI
{
    public static class LogHelper
    {
        public static List<string> BreakLines(string message)
        {
            List<string> list = new List<string>();
            if (message.Length <= 48)
            {
                list.Add(message);
            }
            else
            {
                string[]words = message.Split(' ');
                string currentLine = words[0];
                int currentMaxLength = 48;
                for (int i = 1; i < words.Length; i++)
                {
                    // The +1 counts the joining space; a single word longer than the limit is
                    // never split and becomes an over-long line.
                    if (currentLine.Length + words[i].Length + 1 <= currentMaxLength)
                    {
                        currentLine += " " + words[i];
                    }
                    else
                    {
                        list.Add(currentLine);
                        currentLine = words[i];
                        // Later lines get 38 characters, so with the ten-space indent UpdateLog
                        // adds they also total 48.
                        currentMaxLength = 38;
                    }
                }
                list.Add(currentLine);
            }
            return list;
        }
        public static void UpdateLog(string message, Form f)
        {
            // A worker thread hands the message to the main window's thread, which owns lbLOG.
            if (f.InvokeRequired)
            {
                f.BeginInvoke(new Action<string, Form>(UpdateLog), message, f);
                return;
            }
            List<string> list = BreakLines(DateTime.Now + " : " + message);
            ((frmMain)f).lbLOG.Items.Add(list[0]);
            for (int i=1; i < list.Count; i++)
            {
                ((frmMain)f).lbLOG.Items.Add("          "+list[i]);
            }
        }
    }
}
