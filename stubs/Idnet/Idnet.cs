// Stand-in for the online SDK (namespace Idnet): no sign-in service is reached. It starts signed out,
// and sign-in from the game always fails; only a test's own call to User.SignIn signs a user in.
// Signed in, values, highscores and achievements are kept in memory per user. Callbacks run at once;
// what the SDK would show (leaderboard, achievements, sponsor page) is written to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Idnet
{
	public class User
	{
		public string Nickname = "Guest";
		public int BestScore;
		internal Dictionary<string, object> values = new Dictionary<string, object>();
		internal List<string> achievements = new List<string>();
		internal int? highscore;

		static readonly User guest = new User();
		static readonly Dictionary<string, User> accounts = new Dictionary<string, User>();
		static User signedIn;

		public static User Current { get { return signedIn ?? guest; } }
		public static bool LoggedIn() { return signedIn != null; }

		/// For tests only: signs in the account of that nickname, made on first use.
		public static void SignIn(string nickname)
		{
			if (!accounts.TryGetValue(nickname, out signedIn)) accounts[nickname] = signedIn = new User { Nickname = nickname };
		}
		public static void SignOut() { signedIn = null; }

		internal static IEnumerable<User> Accounts { get { return accounts.Values; } }
	}

	public class AchievementUnlocker
	{
		public string Name, Key;
		public AchievementUnlocker(string name, string key) { Name = name; Key = key; }
	}

	public static class I
	{
		public static string GameName = "";
		static Exception SignedOut() { return new Exception("not signed in"); }

		public static void Initialize(string appId, bool debug) { }

		public static void AutoLogin(Action<User, Exception> callback)
		{
			if (User.LoggedIn()) callback(User.Current, null);
			else callback(null, SignedOut());
		}

		public static void LoginRegister(Action<Exception> callback)
		{
			Console.WriteLine("Idnet: sign-in opened; no sign-in service is reachable here");
			callback(User.LoggedIn() ? null : SignedOut());
		}

		public static void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
		{
			if (!User.LoggedIn()) callback(default, SignedOut());
			else if (!User.Current.values.TryGetValue(key, out object value)) callback(default, new Exception("no value saved for " + key));
			else callback(new KeyValuePair<string, T>(key, (T)value), null);
		}

		public static void Post<T>(string key, T value)
		{
			if (User.LoggedIn()) User.Current.values[key] = value;
		}

		public static void PostHighscore(int score, Action<int, Exception> callback)
		{
			if (!User.LoggedIn()) { callback(score, SignedOut()); return; }
			var user = User.Current;
			if (user.highscore == null || score > user.highscore) user.highscore = score;
			callback(score, null);
		}

		public static void Leaderboard(Action callback = null)
		{
			var rows = User.Accounts.Where(u => u.highscore != null).OrderByDescending(u => u.highscore).Select(u => u.Nickname + " " + u.highscore);
			Console.WriteLine("Idnet leaderboard: " + string.Join(", ", rows));
		}

		public static void ListAchievements(Action callback)
		{
			Console.WriteLine("Idnet achievements of " + User.Current.Nickname + ": " + string.Join(", ", User.Current.achievements));
		}

		public static void UnlockAchievement(AchievementUnlocker unlocker, Action<Exception> callback = null)
		{
			if (!User.LoggedIn()) { callback?.Invoke(SignedOut()); return; }
			if (!User.Current.achievements.Contains(unlocker.Key))
			{
				User.Current.achievements.Add(unlocker.Key);
				Console.WriteLine("Idnet: achievement unlocked: " + unlocker.Name + " (" + unlocker.Key + ")");
			}
			callback?.Invoke(null);
		}

		public static void Y8LogoClicked()
		{
			Console.WriteLine("Idnet: sponsor page opened for " + GameName);
		}
	}
}
