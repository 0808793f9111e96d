/*
 * Loads the nodes an XPath selects from an XML file and sends each node's outer XML over a
 * SocketClient, one message per timer tick. Start resets state, then creates the timer and the
 * client. The tick handler stops the timer while sending, so sends never overlap, and restarts it
 * in finally. Once every message has been sent, the client is disposed on each later tick; Stop or
 * Dispose releases both and resets the index to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Timers;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
	public class XMLTestMessageSender
	{

		#region Fields


		private List<XmlNode> _msgList;
		
		private System.Timers.Timer _delayTimer = null;
		
		private int _curIdx = 0;

		private SocketClient _client = null;

        #endregion


        #region Constructors

        public XMLTestMessageSender(string msgFileName, string msgXPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(msgFileName);
            _msgList = new List<XmlNode>();
            foreach (XmlNode node in doc.SelectNodes(msgXPath))
            {
                _msgList.Add(node);
            }
        }

        #endregion


		#region Methods


		public void Start(string ipAddress, int portNumber, int delayMilliseconds)
		{
			// Disposes any timer and client left from an earlier run and restarts at the first
			// message.
			Clear();

			_delayTimer = new System.Timers.Timer(delayMilliseconds);
			_delayTimer.Elapsed += new ElapsedEventHandler(_delayTimer_Elapsed);
			_delayTimer.Enabled = true;

			_client = new SocketClient(ipAddress, portNumber);
		}

		private void _delayTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				_delayTimer.Stop();
				if (_curIdx < _msgList.Count)
				{
					string data = _msgList[_curIdx].OuterXml;
					if (!string.IsNullOrEmpty(data))
					{
						_client.SendReceive(data, 360000);
					}
					// The index advances only after a send returns. If SendReceive throws, the
					// same message is tried again on the next tick; empty messages are skipped but
					// still counted.
					_curIdx++;
				}
				else
				{
					_client.Dispose();
				}
			}
			finally
			{
				_delayTimer.Start();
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
			CheckAndDispose(_client);
			_curIdx = 0;
		}

		public void Dispose()
		{
			Clear();
		}

		#endregion
	}

}
