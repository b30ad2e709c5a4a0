using DraveLio.Interfaces.V1.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraveLio.Interfaces.V1.UsbCom
{
    #region CommandExtracted

    /// <summary>
    /// Result of extracting one STX...ETX frame, together with the number of delimiters found in
    /// it.
    /// </summary>
    public class CommandExtracted
    {
        /// <summary>
        /// This command respect the 1st precedence
        /// </summary>
        public string Command { get; set; }
        
        /// <summary>
        /// ! STX number
        /// </summary>
        public int CountStartText { get; set; }
        
        /// <summary>
        /// ! ETX number
        /// </summary>
        public int CountEndText { get; set; }

        public List<string> Commands { get; set; } = new List<string>();
    }

    #endregion


    /// <summary>
    /// Helpers that extract frames bounded by STX (0x02) and ETX (0x03) from raw device data.
    /// </summary>
    public class UsbComUtils
    {
        /// <summary>
        /// Returns each distinct STX...ETX frame, in order of first appearance, with no other STX
        /// inside; duplicates are removed using ordinal comparison.
        /// </summary>
        public static List<string> GetTextFromStartAndEndV2(string incomingData)
        {
            if(string.IsNullOrEmpty(incomingData))
            {
                return new List<string>();
            }

            //! remove doublon overgrip
            string reg = @"\x02[^\x02\x03]*\x03";
            // Use a deterministic comparer to keep the same result set
            var seen = new HashSet<string>(StringComparer.Ordinal);
            var results = new List<string>();

            foreach (Match m in Regex.Matches(incomingData, reg))
            {
                string token = m.Value;

                // Exactly one STX and ETX
                int stxCount = token.Count(ch => ch == (char)0x02);
                int etxCount = token.Count(ch => ch == (char)0x03);


                if (stxCount == 1 && etxCount == 1 && seen.Add(token))
                {
                    results.Add(token);
                }

            }
            return results;
        }

        /// <summary>
        /// Returns the text from the first start delimiter through the next end delimiter, trimmed,
        /// or an empty string if either is missing.
        /// </summary>
        public static string GetTextFromStartAndEnd(string incomingCommand, char startDelimiter, char endDelimiter)
        {
            // A char's ToString is never empty, so only the incomingCommand check can succeed
            // here.
            if(string.IsNullOrEmpty(incomingCommand) || string.IsNullOrEmpty(startDelimiter.ToString()) || string.IsNullOrEmpty(endDelimiter.ToString()))
            {
                return string.Empty;
            }

            int startIndex = incomingCommand.IndexOf(startDelimiter);
            if (startIndex == -1)
            {
                return string.Empty;
            }

            // The search starts at startIndex, so if both delimiters are the same character this
            // finds the start character itself.
            int endIndex = incomingCommand.IndexOf(endDelimiter, startIndex);
            if (endIndex == -1)
            {
                return string.Empty;
            }

            // Include the end delimiter in the substring
            endIndex++;

            string outputCommand = incomingCommand.Substring(startIndex, endIndex - startIndex).Trim();

            return outputCommand;
        }


        /// <summary>
        /// String-delimiter version; the end delimiter's full length is included in the result.
        /// </summary>
        public static string GetTextFromStartAndEnd(string incomingCommand, string startDelimiter, string endDelimiter)
        {
            // Validate input
            if (string.IsNullOrEmpty(incomingCommand) ||
                string.IsNullOrEmpty(startDelimiter.ToString()) ||
                string.IsNullOrEmpty(endDelimiter.ToString()))
            {
                return string.Empty;
            }

            // Find the start and end indices of the command
            int startIndex = incomingCommand.IndexOf(startDelimiter);
            if (startIndex == -1)
            {
                return string.Empty;
            }

            int endIndex = incomingCommand.IndexOf(endDelimiter, startIndex);
            if (endIndex == -1)
            {
                return string.Empty;
            }

            // Increment endIndex to include the delimiter
            endIndex += endDelimiter.Length;

            // Calculate the length of the command substring
            int length = endIndex - startIndex;

            // Verify valid indices before using Substring (paranoid check)
            if (length <= 0 || startIndex + length > incomingCommand.Length)
            {
                return string.Empty;
            }

            // Extract and trim the command
            string outputCommand = incomingCommand.Substring(startIndex, length).Trim();

            return outputCommand;
        }

        /// <summary>
        /// Scans STX by STX and returns distinct frames with no inner STX or ETX; after a clean
        /// frame the scan resumes past its ETX.
        /// </summary>
        public static List<string> GetTextFromStartAndEndV3(string incomingData)
        {
            var results = new List<string>();
            if (string.IsNullOrEmpty(incomingData))
            {
                return results;
            }
            var seen = new HashSet<string>(StringComparer.Ordinal);

            int scanPos = 0;

            while (scanPos < incomingData.Length)
            {
                // Find next STX from scanPos
                int startIndex = incomingData.IndexOf((char)0x02, scanPos);
                if (startIndex < 0)
                {
                    // The text after the last complete frame is left out of the result.
                    break; // No more STX
                }

                // Find the next ETX after that STX
                int endIndex = incomingData.IndexOf((char)0x03, startIndex + 1);
                if (endIndex < 0)
                {
                    // No ETX for this STX, so we are done.
                    break;
                }

                // Check if the region between STX and ETX contains another STX or ETX.
                // If so, it's "malformed" or "multiple frames" => skip it.
                bool containsExtraDelimiters =
                    incomingData.AsSpan(startIndex + 1, endIndex - startIndex - 1)
                               .IndexOfAny(new[] { (char)0x02, (char)0x03 }) >= 0;

                if (!containsExtraDelimiters)
                {
                    // This is a "clean" [STX][...bytes...][ETX] chunk
                    string token = incomingData.Substring(startIndex, (endIndex - startIndex + 1));

                    // Double-check there's exactly 1 STX and 1 ETX (belt & suspenders):
                    int stxCount = token.Count(ch => ch == (char)0x02);
                    int etxCount = token.Count(ch => ch == (char)0x03);

                    if (stxCount == 1 && etxCount == 1)
                    {
                        // Add only if we haven't seen it already
                        if (seen.Add(token))
                        {
                            results.Add(token);
                        }
                    }

                    // Move scanPos past this ETX to avoid re-scanning from STX.
                    scanPos = endIndex + 1;
                }
                else
                {
                    // Contains another STX or ETX => skip ahead so we don't mis-handle it.
                    scanPos = startIndex + 1;
                }
            }

            return results;
        }

        /// <summary>
        /// Same as HandleGetTextStartAndEndTag, but exceptions are logged and an empty
        /// CommandExtracted is returned instead.
        /// </summary>
        public static CommandExtracted GetTextFromStartAndEnd(string incomingData)
        {
            try
            {
                return HandleGetTextStartAndEndTag(incomingData);
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("HandleGetTextStartAndEndTag(2025-501XAX)", e, "");
                string title = "incomingData>>: " + incomingData;
                BrarerixLogger.LogBook.LogEntry("HandleGetTextStartAndEndTag(2025-501XAX)", e, title);
            }
            return new CommandExtracted()
            {
                Command = "",
                CountStartText = 0,
                CountEndText = 0
            };
        }


        /// <summary>
        /// Takes the first STX...ETX frame; if it holds several STX but only one ETX, takes the
        /// frame from the last STX before that frame's ETX instead.
        /// </summary>
        private static CommandExtracted HandleGetTextStartAndEndTag(string incomingData)
        {
            /// Using '<' als Delimiter is causing a bug, because the old firmware to not support '<' as delimiter
            // Using '>' als Delimiter is causing a bug, because the old firmware to not support '>' as delimiter
            string startDelimiter = '\u0002'.ToString();
            string endDelimiter = '\u0003'.ToString();
            CommandExtracted cmd = new CommandExtracted()
            {
                Command = "",
                CountStartText = 0,
                CountEndText = 0,
            };
            if (string.IsNullOrEmpty(incomingData) ||
                string.IsNullOrEmpty(startDelimiter) ||
                string.IsNullOrEmpty(endDelimiter))
            {
                return cmd;
            }

            int startIndex = incomingData.IndexOf(startDelimiter, StringComparison.Ordinal);
            if (startIndex < 0)
            {
                return cmd;
            }

            int endIndex = incomingData.IndexOf(endDelimiter, startIndex, StringComparison.Ordinal);
            // An ETX that comes before the first STX is skipped because the search starts at
            // startIndex; if no ETX follows, Command stays empty.
            if (startIndex != -1 && endIndex != -1 && endIndex > startIndex)
            {
                // Add 1 to also include the end delimiter
                endIndex += 1;
                var extractedCommand = incomingData.Substring(startIndex, endIndex - startIndex);
                GetOccurentStartAndEndTextDelimiters(extractedCommand, out int countLessThan, out int countGreaterThan);
                cmd = new CommandExtracted()
                {
                    Command = extractedCommand,
                    CountStartText = countLessThan,
                    CountEndText = countGreaterThan
                };
            }

            if (cmd.CountStartText > 1 && cmd.CountEndText == 1)
            {
                // This uses the last STX before the first frame's ETX.
                startIndex = incomingData.LastIndexOf(startDelimiter, endIndex - 1, StringComparison.Ordinal);
                if (startIndex < 0)
                {
                    return cmd;
                }

                endIndex = incomingData.IndexOf(endDelimiter, startIndex, StringComparison.Ordinal);
                if (startIndex != -1 && endIndex != -1 && endIndex > startIndex)
                {
                    // Add 1 to also include the end delimiter
                    endIndex += 1;
                    var extractedCommand = incomingData.Substring(startIndex, endIndex - startIndex);
                    GetOccurentStartAndEndTextDelimiters(extractedCommand, out int countLessThan, out int countGreaterThan);
                    cmd = new CommandExtracted()
                    {
                        Command = extractedCommand,
                        CountStartText = countLessThan,
                        CountEndText = countGreaterThan
                    };
                }
            }

            return cmd;
        }

        /// <summary>
        /// Counts STX and ETX characters; an empty or null command gives zero for both.
        /// </summary>
        private static void GetOccurentStartAndEndTextDelimiters(string command, out int countStart, out int countEnd)
        {
            if (string.IsNullOrEmpty(command))
            {
                countStart = countEnd = 0;
                return;
            }
            countStart = command.Count(c => c == (char)0x02);
            countEnd = command.Count(c => c == (char)0x03);
        }
    }
}
