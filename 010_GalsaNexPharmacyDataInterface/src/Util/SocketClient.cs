#define TRACE
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GalsaNex.Pharmacy.DataInterface.Util
{

  /// <summary>
  /// TCP helper that works either as a synchronous client (SendReceive) or as an async listener
  /// that answers each message through HandleMessage.
  /// </summary>
  public class SocketClient : IDisposable
  {
    private Socket _clientSocket;

    private IPEndPoint _ipEndpoint;
    private bool _leaveConnectionOpen = false;

    public delegate string HandleMessageEventHandler(string incomingMessage);
    public event HandleMessageEventHandler HandleMessage;

    public bool LeaveConnectionOpen
    {
      get { return _leaveConnectionOpen; }
      set { _leaveConnectionOpen = value; }
    }

    /// <summary>
    /// When set, incoming data is buffered until this character arrives. When unset, each receive
    /// is treated as a complete message.
    /// </summary>
    public char? TerminationCharacter { get; set; }

    /// <param name="hostName"></param>
    /// <param name="portNumber"></param>
    public SocketClient(string hostName, int portNumber)
    {
      ActivityLog.Trace(0, $"Creating SocketClient object for hostName='{hostName}' on Port {portNumber}");

      // The first resolved address is used even if it is not IPv4, while the socket is always
      // created as InterNetwork.
      IPHostEntry hostEntry = Dns.Resolve(hostName);
      IPAddress hostAddress = hostEntry.AddressList[0];
      if (hostAddress == null)
        throw new Exception("Could not create IP address for DNS IPv4 address family from hostname='" + hostName + "'.");

      ActivityLog.Trace(0, $"SocketClient object created:'{hostAddress}' on Port: {portNumber}");

      _ipEndpoint = new IPEndPoint(hostAddress, portNumber);

      ActivityLog.Trace(0, $"EndPoint: {_ipEndpoint}");
    }

    /// <summary>
    /// Starts the client by binding to local port, this is usually done is a client only listner to 
    /// an existing service
    /// </summary>
    public void StartListening()
    {
      // The Host must create a client and bind the remote internet address
      _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
      // Binds to the endpoint resolved from hostName, so that host must be a local address. The
      // backlog of 3 limits connections waiting to be accepted.
      _clientSocket.DontFragment = true;
      try
      {
        // The Host must name and bind a port to associate with the service

        _clientSocket.Bind(_ipEndpoint);

        // The Host has to tell the Connector the port has been successfully named and bound and the Connector can initialized
        _clientSocket.Listen(3);

        // The Host acknowledges that the Remote client is ready to receive messages and that we can commence transmitting
        _beginConnect();


      }
      catch (Exception ex)
      {
        // writes the exception to the log 
        ActivityLog.Trace(0, $"{ex}");
        throw;
      }
    }


    /// <summary>
    /// Does a simple Send/Receive, this all that is required by many devices
    /// Optionally specify a timeout
    /// </summary>
    public string SendReceive(string outMsg)
    {
      return SendReceive(outMsg, 40000);
    }

    /// <summary>
    /// Requests a connection to the specified host
    /// </summary>
    public void Connect()
    {
      // Reconnects only when there is no socket or it has dropped. An existing connection is
      // reused.
      if (_clientSocket == null || !_clientSocket.Connected)
      {
        _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        _clientSocket.DontFragment = true;
        _clientSocket.Connect(_ipEndpoint);
      }
    }

    /// <summary>
    /// Disconnect from the currently connected host
    /// </summary>
    public void Disconnect()
    {
      if (_clientSocket != null && _clientSocket.Connected)
      {
        _clientSocket.Disconnect(false);
        _clientSocket.Close();
        _clientSocket.Dispose();
        _clientSocket = null;
      }
    }

    /// <param name="chunks"></param>
    /// <param name="receiveTimeoutMilliseconds"></param>
    /// <param name="pauseBetweenMS"></param>
    /// <returns></returns>
    public string SendReceive(string[] chunks, int receiveTimeoutMilliseconds, int pauseBetweenMS)
    {
      // Sends chunks with a pause between them to simulate fragmented delivery. Only one Receive
      // is done, so the reply is whatever arrives first, up to 100,000 bytes. Bytes are ASCII, so
      // characters outside ASCII become '?'.
      if (_clientSocket == null || !_clientSocket.Connected)
      {
        _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        _clientSocket.DontFragment = true;
        _clientSocket.Connect(_ipEndpoint);
      }


      foreach (string chunk in chunks)
      {
        byte[] outBuffer = Encoding.ASCII.GetBytes(chunk);
        _clientSocket.Send(outBuffer, outBuffer.Length, SocketFlags.None);
        System.Threading.Thread.Sleep(pauseBetweenMS);
      }
      _clientSocket.ReceiveTimeout = receiveTimeoutMilliseconds;
      byte[] inBuffer = new byte[100000];
      int received = _clientSocket.Receive(inBuffer);

      return Encoding.ASCII.GetString(inBuffer, 0, received);
    }

    /// <param name="outMsg"></param>
    /// <param name="receiveTimeoutMilliseconds"></param>
    /// <returns></returns>
    public string SendReceive(string outMsg, int receiveTimeoutMilliseconds)
    {
      if (_clientSocket == null || !_clientSocket.Connected)
      {
        _clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
        _clientSocket.DontFragment = true;
        _clientSocket.Connect(_ipEndpoint);
      }
      byte[] outBuffer = Encoding.ASCII.GetBytes(outMsg);
      _clientSocket.Send(outBuffer, outBuffer.Length, SocketFlags.None);
      _clientSocket.ReceiveTimeout = receiveTimeoutMilliseconds;
      byte[] inBuffer = new byte[100000];
      // A single read: a longer or split reply comes back truncated. On timeout, Receive throws
      // SocketException.
      int received = _clientSocket.Receive(inBuffer);

      return Encoding.ASCII.GetString(inBuffer, 0, received);
    }

    public void Dispose()
    {
      if (_clientSocket != null)
      {
        // Cleared before closing: a pending accept completes on Close and must find no listener
        // to re-arm.
        Socket socket = _clientSocket;
        _clientSocket = null;
        if (socket.Connected)
        {
          socket.Shutdown(SocketShutdown.Both);
          socket.Disconnect(false);
        }

        socket.Close();
      }
    }

    /// <summary>
    /// prepares a buffer for reading
    /// </summary>
    /// <param name="socketToUse"></param>
    private void _beginReceive(Socket socketToUse)
    {
      StateObject stateObject = new StateObject(100000, socketToUse);
      _beginReceive(stateObject);
    }

    /// <summary>
    /// prepares a buffer for reading
    /// </summary>
    /// <param name="stateObject"></param>
    private void _beginReceive(StateObject stateObject)
    {
      try
      {
        stateObject.sSocket.BeginReceive(
            stateObject.sBuffer
            , 0
            , stateObject.sBuffer.Length
            , SocketFlags.None
            , new AsyncCallback(receiveCallback)
            , stateObject);
      }
      catch (System.Exception)
      {
        if (!stateObject.sSocket.Connected)
        {
          stateObject.sSocket.Shutdown(SocketShutdown.Both);
        }
      }
    }



    /// <summary>
    /// Idle connector waiting for message Accept Connection
    /// </summary>
    private void _beginConnect()
    {
      if (_clientSocket != null)
      {
        // The listening socket is passed as state, so the callback can accept on it and then
        // re-arm.
        _clientSocket.BeginAccept(new AsyncCallback(acceptCallback), _clientSocket);
      }
    }

    /// <param name="asyncAccept"></param>
    public void acceptCallback(IAsyncResult asyncAccept)
    {
      Socket socket = (Socket)asyncAccept.AsyncState;
      try
      {
        Socket acceptedSocket = socket.EndAccept(asyncAccept);

        if (!acceptedSocket.Connected)
        {
          _beginConnect();
          return;
        }


        _beginReceive(acceptedSocket);
        // Re-arms the accept after each connection, so the listener keeps serving further clients.
        _beginConnect();
      }
      catch (ObjectDisposedException)
      {
        _beginConnect();
      }
    }

    /// <param name="asyncReceive"></param>
    public void receiveCallback(IAsyncResult asyncReceive)
    {
      StateObject stateObject = (StateObject)asyncReceive.AsyncState;
      try
      {
        SocketError errorCode;
        int iRx = stateObject.sSocket.EndReceive(asyncReceive, out errorCode);
        bool partialMessage = false;
        if (iRx > 0)
        {
          // The buffer is reused across partial reads, while the text accumulates in
          // PendingMessage.
          stateObject.PendingMessage.Append(Encoding.ASCII.GetString(stateObject.sBuffer, 0, iRx));

          if (TerminationCharacter.HasValue)
            partialMessage = stateObject.PendingMessage.ToString().IndexOfAny(new char[] { TerminationCharacter.Value }) < 0;

          if (!partialMessage)
          {
            // This reply is sent back when no handler is attached, so the sender always gets some
            // answer.
            string response = "-- No listener. --";
            if (HandleMessage != null)
            {
              response = HandleMessage(stateObject.PendingMessage.ToString());
            }

            var byteData = Encoding.ASCII.GetBytes(response);

            stateObject.sSocket.Send(byteData);
          }
        }
        else
        {
          // Zero bytes means the peer closed: its connection is closed below, even one left open.
          System.Threading.Thread.Sleep(1000);
        }

        if (iRx > 0 && (partialMessage || LeaveConnectionOpen))
        {
          if (stateObject.sSocket.Connected)
          {
            if (partialMessage)
            {
              _beginReceive(stateObject);
            }
            else
            {
              // A new state object starts an empty PendingMessage for the next message on a
              // kept-open connection.
              _beginReceive(stateObject.sSocket);
            }
          }
          else
          {
            stateObject.sSocket.Close();
            _beginConnect();
          }

        }
        else
        {
          stateObject.sSocket.Close();
          _beginConnect();
        }

      }

      catch (SocketException)
      {
        stateObject.sSocket.Close();
        _beginConnect();
      }
      catch (Exception)
      {
      }
    }


    private class StateObject
    {
      internal byte[] sBuffer;
      internal Socket sSocket;

      internal StateObject(int size, Socket sock)
      {
        sBuffer = new byte[size];
        sSocket = sock;
      }
      internal StringBuilder PendingMessage = new StringBuilder();

    }

  }
}
