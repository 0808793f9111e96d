/*
 * Replays a text log of HL7 traffic against a TCP endpoint. On each timer tick it reads the next
 * message block from the file, drops blocks marked as sent or as acknowledgements, and sends the
 * rest through a SocketClient, raising BeforeSend and AfterReceive around each exchange. The timer
 * is stopped during a tick and restarted in finally, so single-threaded ticks never overlap and
 * the delay counts from the end of the previous send. In multithreaded mode ticks run every 10 ms
 * and each message goes to the thread pool with its own connection. MultiThreaded must be set
 * before Start, which reads it to pick the interval and the pool limit.
 */
using System;
using System.Linq;
using System.IO;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class HL7TestMessageSender : IDisposable
  {
    public delegate void OnMessageEvent(HL7TestMessageSender sender, string msg, string error);

    public event OnMessageEvent BeforeSend;
    public event OnMessageEvent AfterReceive;

    private string _msgFile;
    private StreamReader _fileReader;
    private System.Timers.Timer _delayTimer;
    private SocketClient _client;
    private readonly object _clientLock = new object();

    private string _ipAddress;
    private int _port;

    public HL7TestMessageSender(string msgFileName)
    {
      _msgFile = msgFileName;
    }

    public void Start(string ipAddress, int portNumber, int delayMilliseconds)
    {
      Clear();

      // Start first tears down any earlier run through Clear, so calling it again restarts reading
      // from the top of the file.
      _fileReader = new StreamReader(_msgFile);
      _delayTimer = new System.Timers.Timer(MultiThreaded ? 10 : delayMilliseconds);
      if (MultiThreaded)
      {
        // SetMaxThreads changes the limit of the whole process's thread pool, not just this
        // sender's work.
        System.Threading.ThreadPool.SetMaxThreads(4, 4);
      }
      _delayTimer.Elapsed += _delayTimer_Elapsed;
      _delayTimer.Enabled = true;

      _ipAddress = ipAddress;
      _port = portNumber;
    }

    public bool ConnectEachMessage { get; set; }

    public char? TerminationCharacter { get; set; }

    public int? SendChunkSize { get; set; }

    public int MessageNumber { get; set; }

    public bool MultiThreaded { get; set; }

    private void _delayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      try
      {

        _delayTimer.Stop();
        // Once the file is exhausted the reader is null, so later ticks return here while the
        // timer keeps running until Stop.
        if (_fileReader == null) return;
        if (_fileReader.EndOfStream == false)
        {

          string newLine = _fileReader.ReadLine();
          string currentMsg = newLine;
          bool skipMessage = false;
          // Lines shorter than three characters are treated as blank separators and skipped before
          // the block header.
          while (newLine.Length < 3 && !_fileReader.EndOfStream)
          {
            newLine = _fileReader.ReadLine();
          }
          // The header line decides the block: "RECEIVED" marks an incoming message to replay and
          // is itself dropped; a line containing "SENT " or "|ACK|" marks a block to read past
          // without sending; any other line becomes the first segment.
          if (newLine.StartsWith("RECEIVED"))
          {
            currentMsg = "";
            skipMessage = false;
          }
          else if (newLine.Trim().Contains("SENT ") || newLine.Contains("|ACK|"))
          {
            currentMsg = "";
            skipMessage = true;
          }
          else
          {
            currentMsg = newLine;
            skipMessage = false;
          }
          newLine = _fileReader.ReadLine();
          // Segments are joined with carriage returns until an empty or short line, end of file,
          // or a line containing "SENT" followed by two spaces. The line that ends the loop is
          // consumed, so the next tick starts after it. Example: "RECEIVED", "MSH|a", "PID|b", "",
          // "RECEIVED" yields "MSH|a\rPID|b" on the first tick.
          while (!String.IsNullOrEmpty(newLine) && (newLine.Length >= 3 && (!_fileReader.EndOfStream && !newLine.Contains("SENT  "))))
          {
            currentMsg = currentMsg + (currentMsg.Length == 0 ? "" : "\r") + newLine;
            newLine = _fileReader.ReadLine();
            // A segment starting with "ACK" inside a block also marks the whole block to be
            // skipped.
            if (newLine.StartsWith("ACK"))
            {
              skipMessage = true;
            }
          }
          // At end of file the loop exits before appending the last line read, so that line is
          // added here.
          if (_fileReader.EndOfStream)
          {
            currentMsg = currentMsg + (currentMsg.Length == 0 ? "" : "\r") + newLine;
          }

          if (!skipMessage)
          {
            if (!String.IsNullOrEmpty(currentMsg))
            {
              // MessageNumber counts only dispatched messages; skipped blocks are not counted.
              MessageNumber++;
              if (MultiThreaded)
              {
                System.Threading.ThreadPool.QueueUserWorkItem(SendRecieveThread, currentMsg);
              }
              else
              {
                // Single-threaded sends run on the timer thread with a 600000 ms receive timeout
                // and reuse the shared connection.
                SendReceive(currentMsg, 600000, false);
              }
            }
          }
        }
        else
        {
          _fileReader.Close();
          _fileReader.Dispose();
          _fileReader = null;
          Disconnect();
        }

      }
      catch (System.Exception)
      {
        // no error handling to keep spinner going
      }
      finally
      {
        if (_delayTimer != null)
        {
          _delayTimer.Start();
        }


      }
    }

    public void SendRecieveThread(object msg)
    {
      try
      {
        // Pool threads use a 60000 ms timeout and a connection per call. Failures are dropped here
        // after SendReceive has already reported them through AfterReceive.
        SendReceive((string)msg, 60000, true);
        System.Windows.Forms.Application.DoEvents();
      }
      catch (System.Exception)
      {
      }

    }

    public void SendReceive(string msg, int timeout, bool clientPerCall = false)
    {


      // The terminator is appended before BeforeSend, so handlers see the exact text that goes
      // out.
      if (TerminationCharacter.HasValue)
      {
        msg += TerminationCharacter.Value;
      }

      try
      {
        FireEvent(BeforeSend, msg);
        string response = "";
        if (SendChunkSize.HasValue)
        {
          // The count is one more than the number of whole multiples. Example: a 250-character
          // message with SendChunkSize 100 gives 3 chunks of 100, 100 and 50 characters, sent with
          // a 100 ms pause after each.
          int chunks = (int)(Math.Floor((float)msg.Length / (float)SendChunkSize.Value)) + 1;
          string[] chunksMsg = new String[chunks];
          for (int i = 0; i < chunks; i++)
          {
            int first = (i * SendChunkSize.Value);
            chunksMsg[i] = msg.Substring(first, Math.Min(SendChunkSize.Value, msg.Length - first));
          }
          response = SendReceive(chunksMsg, timeout, 100, clientPerCall);
        }
        else
        {
          response = SendReceive(new string[] { msg }, timeout, 100, clientPerCall);
        }

        FireEvent(AfterReceive, response);
      }
      catch (Exception ex)
      {
        // On failure AfterReceive gets a null message and the error text, then the exception
        // propagates, so the ConnectEachMessage disconnect below is not reached.
        FireEvent(AfterReceive, null, ex.Message);
        throw;
      }

      // With ConnectEachMessage the shared connection is closed after each successful exchange and
      // rebuilt by the next send.
      if (ConnectEachMessage)
      {
        Disconnect();
      }
    }

    public string SendReceive(string[] chunks, int timeout, int pausBetweenMs, bool clientPerCall)
    {
      SocketClient client;
      // The shared client is created lazily under _clientLock so concurrent callers get one
      // instance; it is created even when clientPerCall is set. The send itself happens outside
      // the lock.
      lock (_clientLock)
      {
        if (_client == null)
        {
          _client = new SocketClient(_ipAddress, _port);
        }
        client = _client;
      }

      if (clientPerCall)
      {
        // clientPerCall opens a separate connection that is disposed as soon as the reply arrives,
        // leaving the shared client untouched.
        using (SocketClient outClient = new SocketClient(_ipAddress, _port))
        {
          return (chunks.Length > 1)
              ? outClient.SendReceive(chunks, timeout, pausBetweenMs)
              : outClient.SendReceive(chunks[0], timeout);
        }
      }
      else
      {
        // A single chunk goes through the plain send overload, which has no pause.
        return (chunks.Length > 1)
              ? client.SendReceive(chunks, timeout, pausBetweenMs)
              : client.SendReceive(chunks[0], timeout);
      }
    }

    private void FireEvent(OnMessageEvent delToFire, string msg, string error = null)
    {
      if (delToFire != null)
      {
        delToFire(this, msg, error);
      }
    }

    public void Disconnect()
    {
      // Taking _clientLock pairs this with the lazy creation in SendReceive, so the next send
      // after a disconnect builds a fresh client.
      lock (_clientLock)
      {
        if (_client != null)
        {
          _client.Dispose();
          _client = null;
        }
      }
    }

    public void CheckAndDispose(IDisposable obj)
    {
      if (obj != null)
      {
        obj.Dispose();
      }
    }

    public void Stop()
    {
      Clear();
    }

    private void Clear()
    {
      CheckAndDispose(_delayTimer);
      CheckAndDispose(_fileReader);
      Disconnect();


      // Disconnect also clears _client, so a later Start creates a new client object.
      _delayTimer = null;
      _fileReader = null;
    }

    public void Dispose()
    {
      Clear();
    }
  }
}
