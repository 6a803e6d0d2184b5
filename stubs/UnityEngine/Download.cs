// Stand-ins for Unity's WWW (a real HTTP GET, no proxy), AssetBundle and JsonUtility: the members
// the game's content download (DLManager) and sprite loading (MainCtrl) call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// The transfer runs on its own thread. Frames here run far quicker than a phone's, so a result
	/// read before the transfer has ended waits for it: after `yield return www` it is there, and
	/// every run is repeatable.
	public sealed class WWW
	{
		static readonly HttpClient sClient = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task mTask;
		byte[] mBytes = new byte[0];
		string mError;

		public WWW(string url) { mTask = Fetch(url); }

		async Task Fetch(string iUrl)
		{
			try
			{
				using (HttpResponseMessage r = await sClient.GetAsync(iUrl).ConfigureAwait(false))
				{
					mBytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!r.IsSuccessStatusCode) mError = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (HttpRequestException) { mError = "Cannot connect to destination host"; }
			catch (Exception e) { mError = e.Message; }
		}

		public string error { get { mTask.Wait(); return mError; } }
		public byte[] bytes { get { mTask.Wait(); return mBytes; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	/// All art is missing: a bundle file (as the asset server stand-in serves it) lists the names of
	/// the assets it holds, one a line, and an asset loaded from it is a blank one of that name.
	public sealed class AssetBundle : Object
	{
		HashSet<string> mNames;

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			AssetBundle aBundle = new AssetBundle();
			aBundle.name = Path.GetFileName(path);
			aBundle.mNames = new HashSet<string>(File.ReadAllLines(path), StringComparer.OrdinalIgnoreCase);
			return aBundle;
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			if (!mNames.Contains(name)) return null;
			T aAsset = (T)Activator.CreateInstance(typeof(T));
			aAsset.name = name;
			return aAsset;
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
