/*
 * Runs a loopback SMTP server for tests and records each message it receives. The constructor
 * starts the listener on a port the system picks and fires off an accept loop. Each accepted
 * client is served on its own task, which greets, answers commands line by line and, on DATA,
 * collects lines up to the lone dot. Decode drops the headers and undoes base64 or
 * quoted-printable, and the result is queued with the last RCPT line. Dispose stops the listener,
 * which ends the accept loop.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace DoceFinance.Tests;

/// <summary>
/// A small SMTP receiver on 127.0.0.1 for the tests: it answers the commands a mail client sends
/// and keeps the decoded body of every message it receives.
/// </summary>
public sealed class SmtpListener : IDisposable
{
    /// <summary>
    /// Port 0 lets the operating system choose a free port; Port reads the port it chose once the
    /// listener has started.
    /// </summary>
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);

    public ConcurrentQueue<(string To, string Body)> Messages { get; } = new();

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public SmtpListener()
    {
        _listener.Start();
        _ = AcceptAsync();
    }

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = ServeAsync(client);
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            await writer.WriteLineAsync("220 localhost");
            var to = string.Empty;
            string? line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                // Only the first word decides the reply; any command not handled here, such as
                // MAIL, gets '250 ok'.
                var command = line.Split(' ')[0].ToUpperInvariant();
                if (command is "EHLO" or "HELO") await writer.WriteLineAsync("250 localhost");
                else if (command == "RCPT") { to = line; await writer.WriteLineAsync("250 ok"); }
                else if (command == "QUIT") { await writer.WriteLineAsync("221 bye"); return; }
                else if (command == "DATA")
                {
                    await writer.WriteLineAsync("354 end with .");
                    var data = new StringBuilder();
                    while ((line = await reader.ReadLineAsync()) != null && line != ".")
                        data.Append(line).Append("\r\n");
                    // 'to' holds the whole RCPT line, not only the address, and keeps the last one
                    // sent before this DATA.
                    Messages.Enqueue((to, Decode(data.ToString())));
                    await writer.WriteLineAsync("250 queued");
                }
                else await writer.WriteLineAsync("250 ok");
            }
        }
    }

    /// <summary>The body after the headers, undone from base64 or quoted-printable.</summary>
    private static string Decode(string message)
    {
        var split = message.IndexOf("\r\n\r\n", StringComparison.Ordinal);
        var headers = message[..split];
        var body = message[(split + 4)..];
        if (headers.Contains("base64", StringComparison.OrdinalIgnoreCase))
            return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", string.Empty)));
        if (headers.Contains("quoted-printable", StringComparison.OrdinalIgnoreCase))
        {
            var bytes = new List<byte>();
            // Soft line breaks are joined first so an escape split across lines still decodes;
            // e.g. 'caf=C3=A9' becomes the UTF-8 bytes of 'café'.
            var text = body.Replace("=\r\n", string.Empty);
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '=' && i + 2 < text.Length && Regex.IsMatch(text.Substring(i + 1, 2), "^[0-9A-Fa-f]{2}$"))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else bytes.AddRange(Encoding.UTF8.GetBytes(text[i].ToString()));
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
        return body;
    }

    public void Dispose() => _listener.Stop();
}
