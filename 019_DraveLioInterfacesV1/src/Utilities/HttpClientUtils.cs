/*
 * Fetches text content over HTTP and splits it into lines. QueryContentAsync wraps the outcome in
 * a QueryResult instead of throwing: on success ErrorMessage is empty, and on failure it holds a
 * user-facing text while Content stays null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class HttpClientUtils
    {
        public static List<string> GetListeSRecords(string contenturl)
        {
            List<string> result = new List<string>();

            if (contenturl == null) return result;

            // Splitting on '\n' alone leaves a trailing '\r' on each line of CRLF text; blank and
            // whitespace-only lines are dropped.
            string[] linesS = contenturl.Split('\n');
            foreach (string line in linesS)
            {
                if (!string.IsNullOrWhiteSpace(line) && !string.IsNullOrEmpty(line))
                {
                    result.Add(line);
                }
            }

            return result;
        }

        public static async Task<QueryResult> QueryContentAsync(string url)
        {
            string response = null;

            try
            {
                using (var httpClient = new HttpClient())
                {
                    response = await httpClient.GetStringAsync(url);
                }

                return new QueryResult
                {
                    Content = response,
                    ErrorMessage = string.Empty
                };
            }
            catch (HttpRequestException ex)
            {
                // A 404 is recognized only by the exception message text. Other request errors are
                // logged and fall through to the generic message.
                if (ex.Message.Contains("404"))
                {
                    return new QueryResult
                    {
                        Content = response,
                        ErrorMessage = "Firmware file not found. Please contact your vendor for assistance."
                    };
                }
                BrarerixLogger.LogBook.LogEntry("QueryContentAsync()", ex);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("QueryContentAsync()", ex);
            }

            return new QueryResult
            {
                Content = response,
                ErrorMessage = "Firmware data extraction failed. For assistance, please contact your vendor."
            };
        }
    }
}
