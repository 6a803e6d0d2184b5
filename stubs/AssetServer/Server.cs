// Stand-in for the game's asset server (the DownLoad.php that DownloadView names), a plain one on
// 127.0.0.1 serving the files under Bundles/ (one folder a platform, one file a bundle):
//   GET <any folder>/DownLoad.php?platform=P   the asset list, {"files":["NAME",...]}: the files in Bundles/P
//   GET <any folder>/P/NAME                    the bundle Bundles/P/NAME
// Anything else is 404. `dotnet run --project stubs/AssetServer [-- --port N]` serves on port 8765 (or N)
// until stopped; the tests start one in-process on a free port.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace AssetServer
{
	public sealed class Server : IDisposable
	{
		public const int DefaultPort = 8765;
		readonly TcpListener mListener;
		readonly string mRoot;

		/// Serves Bundles/ beside the program on iPort (0: a free port, see Port).
		public Server(int iPort)
		{
			mRoot = Path.Combine(AppContext.BaseDirectory, "Bundles");
			mListener = new TcpListener(IPAddress.Loopback, iPort);
			mListener.Start();
			Task.Run(Accept);
		}

		public int Port { get { return ((IPEndPoint)mListener.LocalEndpoint).Port; } }

		public void Dispose() { mListener.Stop(); }

		async Task Accept()
		{
			while (true)
			{
				TcpClient aClient;
				try { aClient = await mListener.AcceptTcpClientAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(aClient));
			}
		}

		void Serve(TcpClient iClient)
		{
			using (iClient)
			using (NetworkStream aStream = iClient.GetStream())
			{
				StreamReader aReader = new StreamReader(aStream, Encoding.ASCII);
				string[] aRequest = (aReader.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(aReader.ReadLine())) { }
				byte[] aBody = aRequest.Length > 1 && aRequest[0] == "GET" ? Answer(aRequest[1]) : null;
				string aHead = (aBody != null ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
					+ "\r\nContent-Length: " + (aBody != null ? aBody.Length : 0) + "\r\nConnection: close\r\n\r\n";
				byte[] aHeadBytes = Encoding.ASCII.GetBytes(aHead);
				aStream.Write(aHeadBytes, 0, aHeadBytes.Length);
				if (aBody != null) aStream.Write(aBody, 0, aBody.Length);
			}
		}

		/// The asset list or the bundle that a request's path asks for, or null.
		byte[] Answer(string iTarget)
		{
			string[] aPathAndQuery = iTarget.Split(new[] { '?' }, 2);
			string[] aSegments = aPathAndQuery[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
			string aName = aSegments[aSegments.Length - 1];
			if (aName == "DownLoad.php")
			{
				string aPlatform = (aPathAndQuery.Length > 1 ? aPathAndQuery[1] : "").Split('&')
					.Where(p => p.StartsWith("platform=")).Select(p => Uri.UnescapeDataString(p.Substring(9))).FirstOrDefault();
				string aFolder = Folder(aPlatform);
				if (aFolder == null) return null;
				string[] aFiles = Directory.GetFiles(aFolder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
				return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { files = aFiles }));
			}
			string aBundleFolder = aSegments.Length > 1 ? Folder(aSegments[aSegments.Length - 2]) : null;
			if (aBundleFolder == null || !Plain(aName)) return null;
			string aFile = Path.Combine(aBundleFolder, aName);
			return File.Exists(aFile) ? File.ReadAllBytes(aFile) : null;
		}

		/// A platform's folder right under Bundles/, or null.
		string Folder(string iPlatform)
		{
			if (!Plain(iPlatform)) return null;
			string aFolder = Path.Combine(mRoot, iPlatform);
			return Directory.Exists(aFolder) ? aFolder : null;
		}

		static bool Plain(string iName)
		{
			return !string.IsNullOrEmpty(iName) && !iName.StartsWith(".") && iName.IndexOfAny(new[] { '/', '\\' }) < 0;
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			int aPort = Server.DefaultPort;
			if (args.Length == 2 && args[0] == "--port") aPort = int.Parse(args[1]);
			else if (args.Length != 0) { Console.Error.WriteLine("usage: AssetServer [--port N]"); return 2; }
			using (Server aServer = new Server(aPort))
			{
				Console.WriteLine("[asset server] serving on http://127.0.0.1:" + aServer.Port + "/ until stopped");
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
