using System;
using System.Linq;
using System.Text;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using System.Net;
using System.IO;
using GalsaNex.Pharmacy.DataInterface;

// The ZENVORIA provider (014) answers its message-file requests through this server.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("GalsaNex.Pharmacy.DataProvider.ZENVORIA")]

namespace JalleZa
{
    class HttpServer : IDisposable
    {
        public delegate GalsaNex.Pharmacy.DataInterface.ServiceCommands.CommandReplyBase CommandMessageEventHandler(CommandBase cmd);
        public delegate void ExceptionOccurredEventHandler(Exception ex);

        /// <summary>
        /// using this HandleHttp method returns the raw string coming in from the http request and returns the raw output from the function.
        /// </summary>
        public delegate string RawHttpEventHandler(HttpListenerRequest request);
        public event RawHttpEventHandler HandleHttp;
        public event CommandMessageEventHandler CommandMessage;
        public event ExceptionOccurredEventHandler ExceptionOcurred;
        private HttpListener _httpListener;

        /// <summary>
        /// Used if you are going to use raw HTTP
        /// </summary>
        public bool HandleRawHTTP { get; set; }
        internal HttpServer(int portNumber)
            : this(portNumber, "") { }

        /// <summary>
        /// Creates and starts an HTTP server.
        /// </summary>
        /// <param name="portNumber"></param>
        /// <param name="suffix">Server suffix.  If the URL given to a client was Machine.Server.Com:MyPort/MyAppName the suffix would be 'MyAppName/'.  Can be left blank.</param>
        internal HttpServer(int portNumber, string suffix)
        {

            if (_httpListener == null)
            {
                _httpListener = new HttpListener();
                // The address the listener binds is the InterfaceServiceHost setting; "+" (every
                // address of this computer) when it is not set.
                _httpListener.Prefixes.Add("http://" + DortaRex.GalsaNex.Core.AppConfig.GetConfigValue("InterfaceServiceHost", "+") + ":" + portNumber.ToString() + "/" + suffix);
                _httpListener.Start();
                _httpListener.BeginGetContext(new AsyncCallback(HandleHTTPRequest), _httpListener);
            }

        }


        public void Dispose()
        {
            if (_httpListener != null)
            {
                _httpListener.Abort();
                _httpListener = null;
            }
        }

        private void HandleHTTPRequest(IAsyncResult result)
        {
            HttpListenerContext context = null;
            try
            {
                context = ((HttpListener)result.AsyncState).EndGetContext(result);
                HttpListenerRequest request = context.Request;
                HttpListenerResponse response = context.Response;

                string responseString = "";
                if (HandleRawHTTP)
                {
                    if (HandleHttp != null)
                    {
                        responseString = HandleHttp(request);
                    }
                }
                else
                {
                    //  Read the entire data stream from the request.
                    CommandReplyBase retVal = new BasicReply();
                    try
                    {
                        Stream inStream = request.InputStream;
                        string sData = (new StreamReader(inStream)).ReadToEnd();
                        //Deserialize the entire string.
                        CommandBase cmd = CommandBase.LoadCommandObject(sData);
                        if (CommandMessage != null)
                        {
                            retVal = CommandMessage(cmd);
                        }
                        else
                        {
                            throw new Exception("The CommandMessage Event is not implemented.");
                        }

                        //serialize the results as a string.
                        responseString = retVal.ToXMLString();
                    }
                    catch (Exception e)
                    {
                        retVal.SetException(e);
                    }

                    //serialize the results as a string.
                    responseString = retVal.ToXMLString();
                }

                //convert the string data to bytes.
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
                response.ContentLength64 = buffer.Length;
                response.ContentType = "text/xml";
                System.IO.Stream output = response.OutputStream;
                output.Write(buffer, 0, buffer.Length);
                output.Flush();
                output.Close();
            }
            catch (ObjectDisposedException)
            {
                //done whatever we were doing
                this._httpListener = null;
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Response.Abort();
                }
                if (ExceptionOcurred != null)
                {
                    ExceptionOcurred(ex);
                }
            }
            finally
            {
                //Wait for another message to arrive.
                HttpListener listener = _httpListener;
                if (listener != null)
                {
                    try
                    {
                        listener.BeginGetContext(new AsyncCallback(HandleHTTPRequest), listener);
                    }
                    catch (ObjectDisposedException)
                    {
                        //listener was closed while the request was handled
                    }
                }
            }
        }
    }
}
