// The test automation server of the device: a TCP listener (any address, a port the system picks) that hands the
// characters its connections send, on the main thread, to TestAutomation.HandleCh (a script command ends with ';';
// line breaks only separate what a tester types), and sends TestAutomation's log lines back to every connection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.OS;
using ZenleLin.Core.TestAutomation;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class AutomationServer : IAutomationServer
    {
        #region Fields

        /// <summary>
        /// Open connections, shared by the accept loop, each read task and callers of SendResponse;
        /// every access takes a lock on the list itself.
        /// </summary>
        private readonly List<TcpClient> _connections = new List<TcpClient>();
        /// <summary>
        /// Null while not listening; StartListening and StopListening swap it.
        /// </summary>
        private TcpListener _listener;

        #endregion

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public string IPAddress
        {
            get
            {
                // Read once into a local, so a StopListening between the null check and the port
                // lookup cannot make it null partway through.
                var listener = _listener;
                // The port comes from the bound endpoint, because the listener was started on port
                // 0 and the system chose the port. The result has the form host:port.
                return listener == null ? string.Empty : string.Format("{0}:{1}", ZenleLin.Core.DeviceServices.Services.DeviceInfo.GetIPAddress(), ((IPEndPoint)listener.LocalEndpoint).Port);
            }
        }

        public int ConnectedCount
        {
            get
            {
                lock (_connections)
                {
                    return _connections.Count;
                }
            }
        }

        #endregion

        #region Methods

        public void StartListening()
        {
            // Calling again while listening does nothing, so only one accept loop runs.
            if (_listener != null)
            {
                return;
            }
            _listener = new TcpListener(System.Net.IPAddress.Any, 0);
            _listener.Start();
            // The loop gets this listener instance, not the field, so it ends when that instance
            // is stopped even if a new one starts.
            Task.Run(() => AcceptAsync(_listener));
            SendPropertyChanged("IPAddress");
        }

        public void StopListening()
        {
            var listener = _listener;
            // Cleared before stopping, so IPAddress reads as empty at once and StartListening can
            // begin anew.
            _listener = null;
            listener?.Stop();
            lock (_connections)
            {
                // Closing ends each pending read. The read task then calls Drop, which finds the
                // connection already gone and raises nothing, so only the ConnectedCount notice
                // below is sent.
                _connections.ForEach(c => c.Close());
                _connections.Clear();
            }
            SendPropertyChanged("IPAddress");
            SendPropertyChanged("ConnectedCount");
        }

        public void SendResponse(byte[] buffer, int offset, int size)
        {
            List<TcpClient> connections;
            lock (_connections)
            {
                // The copy is written to outside the lock, so a slow write holds up no other
                // thread, and Drop, which takes the lock, can be called from inside the loop.
                connections = new List<TcpClient>(_connections);
            }
            foreach (var connection in connections)
            {
                try
                {
                    connection.GetStream().Write(buffer, offset, size);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // A failed connection is closed and removed; the other connections still
                    // receive the data.
                    Drop(connection);
                }
            }
        }

        private async Task AcceptAsync(TcpListener listener)
        {
            while (true)
            {
                TcpClient connection;
                try
                {
                    connection = await listener.AcceptTcpClientAsync();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Stopping the listener makes the pending accept throw one of these
                    // exceptions, which ends the loop.
                    return;
                }
                lock (_connections)
                {
                    _connections.Add(connection);
                }
                SendPropertyChanged("ConnectedCount");
                _ = Task.Run(() => ReadAsync(connection));
            }
        }

        private async Task ReadAsync(TcpClient connection)
        {
            // The decoder keeps the bytes of a character split across two reads and decodes the
            // character once the rest arrives.
            var decoder = Encoding.UTF8.GetDecoder();
            var bytes = new byte[1024];
            var chars = new char[1024];
            try
            {
                int read;
                while ((read = await connection.GetStream().ReadAsync(bytes, 0, bytes.Length)) > 0)
                {
                    // A new string is made because both buffers are reused by the next read before
                    // the posted action may run.
                    var text = new string(chars, 0, decoder.GetChars(bytes, 0, read, chars, 0));
                    // Posting to the main looper runs HandleCh on the main thread, in the order
                    // the text arrived.
                    new Handler(Looper.MainLooper).Post(() =>
                    {
                        foreach (var ch in text)
                        {
                            if (ch != '\r' && ch != '\n')
                            {
                                TestAutomation.TestAutomation.Instance.HandleCh(ch);
                            }
                        }
                    });
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
            // Reached after the peer closes the connection (a read of 0 bytes) or after a read
            // error.
            Drop(connection);
        }

        private void Drop(TcpClient connection)
        {
            bool dropped;
            lock (_connections)
            {
                // Remove returns false when StopListening or a failed write has already dropped
                // this connection, so the count notice is raised only once.
                dropped = _connections.Remove(connection);
            }
            connection.Close();
            if (dropped)
            {
                SendPropertyChanged("ConnectedCount");
            }
        }

        private void SendPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
