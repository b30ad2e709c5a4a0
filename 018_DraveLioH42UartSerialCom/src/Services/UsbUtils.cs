/*
 * Finds a complete frame in raw serial text, running from the first STX (0x02) to the last ETX
 * (0x03). The result reports whether such a frame was found and carries the frame, or an empty
 * string when none was.
 */
namespace DraveLio.H42UartSerialCom.Services;

internal static class UsbUtils
{
    public static ReadResponseResult IsFullResponseExtracted(string response)
    {
        if (string.IsNullOrEmpty(response))
            return new ReadResponseResult
            {
                IsFullResponse = false,
                ExtractedCommand = string.Empty
            };

        // Trimming first means a buffer holding only spaces, tabs or line breaks counts as empty.
        var innerResponse = response.Trim([' ', '\r', '\n', '\t']);
        if (innerResponse.Length == 0)
            return new ReadResponseResult
            {
                IsFullResponse = false,
                ExtractedCommand = string.Empty
            };

        // Procurar STX (0x02) e ETX (0x03)
        var stxIndex = innerResponse.IndexOf('\x02');     // STX
        // Because the search uses the last ETX, several buffered frames come back as one span from
        // the first STX to the final ETX.
        var etxIndex = innerResponse.LastIndexOf('\x03'); // ETX

        // An ETX that only appears before the STX means the frame is still incomplete.
        if (stxIndex < 0 || etxIndex < 0 || etxIndex <= stxIndex)
            return new ReadResponseResult
            {
                IsFullResponse = false,
                ExtractedCommand = string.Empty
            };

        // With STX at index 0 and ETX at index 4, the length is 5, so both markers are kept.
        var innerExtractedCommand = innerResponse.Substring(stxIndex, etxIndex - stxIndex + 1); // Incluir ETX
        return new ReadResponseResult
        {
            IsFullResponse = true,
            ExtractedCommand = innerExtractedCommand
        };
    }
}

public class ReadResponseResult
{
    public bool IsFullResponse { get; set; }

    public string ExtractedCommand { get; set; } = string.Empty;
}
