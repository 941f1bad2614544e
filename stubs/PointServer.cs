// Stand-in for the hint-coin point server and its client (LinkBlastPointServerUtils), a game's server:
// balances by uuid in a plain file (POINT_SERVER_FILE, or pointserver.txt in the working folder).
// POINT_SERVER_DOWN=1 makes the server unreachable.
using System;
using System.Collections.Generic;
using System.IO;

namespace com.dornetro.unityLibraries.LS {

	public class LinkBlastPointServerUtils {
		public enum PointUpResult {
			SUCCESS,
			CONNECTION_ERROR,
		}

		private static LinkBlastPointServerUtils instance;

		public static LinkBlastPointServerUtils GetInstance() {
			if (instance == null) instance = new LinkBlastPointServerUtils();
			return instance;
		}

		private static bool Reachable {
			get { return Environment.GetEnvironmentVariable("POINT_SERVER_DOWN") != "1"; }
		}

		private static string FilePath {
			get { return Environment.GetEnvironmentVariable("POINT_SERVER_FILE") ?? "pointserver.txt"; }
		}

		private static Dictionary<string, int> Load() {
			Dictionary<string, int> balances = new Dictionary<string, int>();
			if (File.Exists(FilePath)) {
				foreach (string line in File.ReadAllLines(FilePath)) {
					int tab = line.LastIndexOf('\t');
					if (tab > 0) balances[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
				}
			}
			return balances;
		}

		private static void Store(Dictionary<string, int> balances) {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in balances) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>The balance, or -1 when the server can't be reached.</summary>
		public int GetPointByServer(string uuid, int retry) {
			if (!Reachable) return -1;
			int point;
			return Load().TryGetValue(uuid, out point) ? point : 0;
		}

		public PointUpResult ServerPointUp(int points, string uuid) {
			if (!Reachable) return PointUpResult.CONNECTION_ERROR;
			Dictionary<string, int> balances = Load();
			balances[uuid] = (balances.ContainsKey(uuid) ? balances[uuid] : 0) + points;
			Store(balances);
			return PointUpResult.SUCCESS;
		}

		/// <summary>Takes the points; false when the balance is short or the server unreachable.</summary>
		public bool ServerPointUse(string uuid, int points, string[] log) {
			if (!Reachable) return false;
			Dictionary<string, int> balances = Load();
			int point = balances.ContainsKey(uuid) ? balances[uuid] : 0;
			if (point < points) return false;
			balances[uuid] = point - points;
			Store(balances);
			Console.WriteLine("point server: " + uuid + " used " + points + " (" + string.Join(", ", log) + ")");
			return true;
		}
	}
}
