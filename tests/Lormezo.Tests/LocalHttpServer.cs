/*
 * Serves in-memory pages over HTTP on the loopback address for tests. The constructor picks a free
 * port and starts an HttpListener and a background thread. That thread's Serve loop answers each
 * request from the pages dictionary, with 200 and the bytes or 404 and no body, and logs every
 * decoded path in Requested. Add can be called while the server is running, because pages is
 * accessed under its lock.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Lormezo.Tests
{
	/// <summary>Serves pages made by a test on 127.0.0.1; no test reaches the internet.</summary>
	public sealed class LocalHttpServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, byte[]> pages = new Dictionary<string, byte[]>();
		public readonly int Port;
		public readonly List<string> Requested = new List<string>();

		public LocalHttpServer()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string Host { get { return "127.0.0.1:" + Port; } }

		public void Add(string path, string text) { Add(path, Encoding.UTF8.GetBytes(text)); }

		/// <summary>
		/// Adding a page under a path that already exists replaces the old page.
		/// </summary>
		public void Add(string path, byte[] data) { lock (pages) pages[path] = data; }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				// Once Dispose closes the listener, GetContext throws, and the thread ends there.
				try { context = listener.GetContext(); } catch { return; }
				// The path is unescaped, so a request for "/a%20b.html" finds a page added as "/a
				// b.html".
				string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
				byte[] data;
				lock (pages) { Requested.Add(path); pages.TryGetValue(path, out data); }
				context.Response.StatusCode = data == null ? 404 : 200;
				if (data != null) context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
			}
		}

		public void Dispose() { listener.Close(); }
	}
}
