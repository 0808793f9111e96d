/*
 * Runs a TCP listener bound to the loopback address on a free port in a given range and waits for
 * one HTTP request, such as a browser redirect. The request's body (POST) or path (GET) becomes
 * the result of a single shared task. The constructor picks a port, starts the listener and
 * launches an accept loop. Each connection is handled on its own by ProcessClient, which reads the
 * request, replies with a redirect or a confirmation page, and then completes the task. Callers
 * await WaitForCallbackAsync with a timeout or call Cancel, and Dispose stops the listener and
 * cancels any pending handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


namespace DortaRex.GalsaNex.Controls {
  /// <summary>
  /// Runs a little listener we can use for receiving http redirects etc.
  /// </summary>
  public class LoopbackTcpListener : IDisposable
  {

    private TcpListener _listener;
    private string _listenUri;
    /// <summary>
    /// When set, a 302 pointing here is sent instead of the confirmation page.
    /// </summary>
    private readonly string _redirectUri;
    public string Url { get { return _listenUri; } }

    private string GetResponsePage()
    {
      string Html = "<html><head><title>Sign in complete</title><script>window.close();</script></head>";
      Html += "<body>You are now signed in. Please return to the app.</body></html>";

      return Html;
    }
     
    /// <summary>
    /// Shared by every connection; TrySetResult and TrySetCanceled mean the first outcome wins and
    /// later ones are ignored.
    /// </summary>
    private TaskCompletionSource<string> _listenerTask = new TaskCompletionSource<string>();

    private readonly int _retryAttempts = 10;
    /// <summary>
    /// The true initializer is always overwritten by the constructor's logDebug, which defaults to
    /// false.
    /// </summary>
    private readonly bool _debug = true;

    /// <summary>
    /// Each pending connection handler is kept with its cancellation source and guarded by a lock,
    /// because the accept loop and cleanup run on different threads.
    /// </summary>
    private List<Tuple<Task,CancellationTokenSource>> _clientTasks = new List<Tuple<Task,CancellationTokenSource>>();

    public LoopbackTcpListener(int startPort, int endPort, string redirectUri, bool logDebug = false) {
      _redirectUri = redirectUri;
      _debug = logDebug;

      // Up to 10 rounds of picking a port and starting the listener. A port can look free in
      // GetOpenPort and still fail to bind, which is why the pick is repeated.
      for (int i = 0; i < _retryAttempts; i++) {
        var port = GetOpenPort(startPort, endPort);
        
        if (port != 0 && StartListener(port)) {
          _listenUri = $"http://127.0.0.1:{port}/";
          WaitForResponse();
          return;
        }
      }
      throw new Exception($"Could not open TCP listener. No ports available in the range {startPort}-{endPort}");
    }

    protected void Debug(string message) {
      if (_debug) {
        System.Console.WriteLine(message);
      }
    }
    
    private bool StartListener(int port) {
      try {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Debug($"TCP listener started on {port}");
        return true;
      }
      catch (Exception ex) {
        Debug("Failed to open TCP listener: " + ex.Message);
        _listener.Stop();
        return false;
      }
    }
    
    private int GetOpenPort(int startPort, int endPort) {
      var properties = IPGlobalProperties.GetIPGlobalProperties();
      var endPoints = properties.GetActiveTcpListeners();
      var usedPorts = endPoints.Select(p => p.Port).ToList();
      // The end port is excluded: a range of 5000 to 5003 checks 5000, 5001 and 5002. If none is
      // free, FirstOrDefault yields 0, which the constructor treats as failure. An endPort below
      // startPort gives a negative count, which Enumerable.Range rejects.
      int firstOpen = Enumerable.Range(startPort, endPort - startPort).Where(port => !usedPorts.Contains(port)).FirstOrDefault();
      return firstOpen;
    }

    private async Task<string> ReadRequestAsync(TcpClient client, CancellationToken cancellationToken ) {
      Debug($"Reading request... "+client.GetHashCode());
      var readBuffer = new byte[client.ReceiveBufferSize];
      string fullRequest = null;
      using (var inStream = new MemoryStream()) {
        var networkStream = client.GetStream();
        int waitIterations = 0;

        int delayMs = 300; // change this to see how async nature works
        // It polls every 300 ms for up to 100 rounds (30 s). On timeout it returns an empty
        // string, which ProcessClient turns into an empty result.
        int delayIterations = 100; // timeout after 30 seconds
        while (!networkStream.DataAvailable) {
          cancellationToken.ThrowIfCancellationRequested();
          Debug($"No data available yet, delaying for 300ms... "+client.GetHashCode());
          await Task.Delay(delayMs);
          if (++waitIterations > delayIterations) {
            System.Console.WriteLine($"Receive timeout after {delayMs * delayIterations} ms");
            return string.Empty;
          }
        }

        // We might get more than one data chunk, so keep reading until
        while (networkStream.DataAvailable)
        {
          cancellationToken.ThrowIfCancellationRequested();
          var read = await networkStream.ReadAsync(readBuffer, 0, readBuffer.Length, cancellationToken);
          Debug($"Read {read} bytes "+client.GetHashCode());

          // Wasn't anything read, we're done
          if (read <= 0)
          {
            break;
          }

          //Write the chunk read to our memory stream
          inStream.Write(readBuffer, 0, read);
        }

        //Convert everything we've read to our output string
        fullRequest = Encoding.UTF8.GetString(inStream.ToArray());

        Debug($"Full reply {client.GetHashCode()}:\n" + fullRequest);
      }

      return fullRequest;
    }

    private async Task WriteHtmlAsync(TcpClient client, string htmlString) {
      await Task.Run(() => {
          var output = client.GetStream();
          using (var writer = new System.IO.StreamWriter(output, Encoding.ASCII)) {
            writer.Write("HTTP/1.1 200 OK");
            writer.Write("\r\n");
            writer.Write("Content-Type: text/html; charset=utf-8");
            writer.Write("\r\n");
            writer.Write("Content-Length: " + Encoding.UTF8.GetByteCount(htmlString));
            writer.Write("\r\n");
            writer.Write("\r\n");
            // The headers are flushed before the body bytes go straight to the stream, so they are
            // sent first. Content-Length counts UTF-8 bytes to match the body exactly.
            writer.Flush();

            byte[] buffer = Encoding.UTF8.GetBytes(htmlString);
            output.Write(buffer, 0, buffer.Length);
            output.Flush();
          }
       });
    }

    private async Task RedirectAsync(TcpClient client, string redirectUrl) {
      await Task.Run(() => {
        using (var writer = new System.IO.StreamWriter(client.GetStream(), Encoding.ASCII)) { 
          writer.Write("HTTP/1.1 302 Found");
          writer.Write("\r\n");
          writer.Write("Location: " + redirectUrl);
          writer.Write("\r\n");
          writer.Write("Content-Type: text/html; charset=utf-8");
          writer.Write("\r\n");
          // A zero-length body means the browser only follows the Location header.
          writer.Write("Content-Length: 0");
          writer.Write("\r\n");
          writer.Write("\r\n");
          writer.Flush();
        }

        return;
      });
    }

    private bool IsValidRequest(string request) {
      return request != null && (request.StartsWith("POST") || request.StartsWith("GET"));
    }

    private string GetContentFromHttpRequest(string request) {
      if(request.StartsWith("GET")) {
        return GetContentFromHttpGetRequest(request);
      }
      // For POST, everything after the first empty line, which separates headers from body, is
      // rejoined with CRLF. For example, "POST / HTTP/1.1\r\nHost: h\r\n\r\ncode=1" gives
      // "code=1".
      string[] lines = request.Split(new string[] { "\r\n" }, StringSplitOptions.None);
      bool contentStarted = false;
      var contentLines = new List<string>();
      foreach (string line in lines) {
        if (contentStarted) {
          contentLines.Add(line);
        }

        if (line == string.Empty) {
          contentStarted = true;
        }
      }

      return string.Join("\r\n", contentLines.ToArray());
    }

    private string GetContentFromHttpGetRequest(string request)
    {
      // The first token left after splitting is the request target without its leading slash. For
      // example, "GET /?code=abc HTTP/1.1" gives "?code=abc".
      return request.Split(new string[] { "GET /", "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
    }

    private async Task ProcessClient(TcpClient client, CancellationToken cancellationToken) {
      Debug("Connection established, waiting for data... " + client.GetHashCode());

      try {
        var fullRequest = await ReadRequestAsync(client, cancellationToken);

        Debug("Connection established, waiting for data... Done.");

        if (IsValidRequest(fullRequest)) {
          Debug($"Is expected POST request " + client.GetHashCode());
          var responseContent = GetContentFromHttpRequest(fullRequest);
          cancellationToken.ThrowIfCancellationRequested();

          // The reply is written before the task is completed, so the browser gets its answer even
          // if the awaiting caller moves on and disposes the listener.
          if(!String.IsNullOrEmpty(_redirectUri)) {
            //// Send redirect URL - this will redirect the browser back to main us after closing the loopback window
            await RedirectAsync(client, _redirectUri); 
          } else {
            //// Default: if no redirect set, send a confirmation page
            await WriteHtmlAsync(client, GetResponsePage());
          }
          
          _listenerTask.TrySetResult(responseContent);
         
        }
        else {
          Debug($"Unexpected request {client.GetHashCode()}:\n" + fullRequest);
          _listenerTask.TrySetResult(string.Empty);
        }
      }
      catch (Exception ex) {
        Debug($"Failed to process request {client.GetHashCode()}: " + ex.Message);
      }
      finally {
        // The client is closed in every case, including after errors, which are only logged.
        client.Close();
      }
    }

    private void WaitForResponse() {
      Task.Run(async () => {
        while (!_listenerTask.Task.IsCompleted) {
          // The completion check runs only after an accept returns, so the loop reaches cleanup
          // only when one more connection arrives or the listener stops.
          var client = await _listener.AcceptTcpClientAsync();
          var cancellationToken = new CancellationTokenSource();
          // Handlers are started but not awaited, so several connections can be served at once.
          var task = ProcessClient(client, cancellationToken.Token);
          lock (_clientTasks) {
            _clientTasks.Add(new Tuple<Task, CancellationTokenSource>(task, cancellationToken));
          }
        }
        CleanupClientTasks();
      });
    }

    private void CleanupClientTasks() {
      lock (_clientTasks) {
        foreach (var tuple in _clientTasks) {
          tuple.Item2.Cancel();
        }
        _clientTasks.Clear();
      }
    }

    public void Dispose()
    {
      // Stopping and cleanup run on a background task after 500 ms, so Dispose returns before the
      // listener is actually closed.
      Task.Run(async () => {
        Debug("LoopbackTcpListener: Disposed");
        await Task.Delay(500);
        _listener.Stop();
        CleanupClientTasks();
      });
    }
    public bool Cancel()
    {
      // Returns false if a result or cancellation has already been set.
      return _listenerTask.TrySetCanceled();
    }
    public Task<string> WaitForCallbackAsync(TimeSpan timeout) {
      // Every call starts its own timer, and the earliest to expire cancels the shared task, so
      // awaiting it throws a cancellation exception on timeout or after Cancel.
      Task.Run(async () => {
        await Task.Delay(timeout);
        _listenerTask.TrySetCanceled();
      });
      return _listenerTask.Task;
    }
  }
}
