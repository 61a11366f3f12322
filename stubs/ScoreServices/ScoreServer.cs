// Stand-in for the online score service (a sign-in and score server): it knows the users a run
// gives it, refuses a wrong name or token, and keeps the scores it is sent.
using System.Collections.Generic;

namespace ScoreServices
{
	public class Score
	{
		public int sort;
	}

	public class ScoreServer
	{
		static readonly Dictionary<string, string> users = new Dictionary<string, string>();
		public static readonly List<Score> scores = new List<Score>();

		public static void AddUser(string name, string token) => users[name.ToLowerInvariant()] = token;
		public static void Reset() { users.Clear(); scores.Clear(); }

		public bool VerifyUser(string name, string token) =>
			!string.IsNullOrEmpty(name) && users.TryGetValue(name.ToLowerInvariant(), out string known) && known == token;

		public bool AddScore(string name, string token, string text, int sort, int table)
		{
			if (!VerifyUser(name, token)) return false;
			scores.Add(new Score { sort = sort });
			return true;
		}
	}
}
