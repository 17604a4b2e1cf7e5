using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Shared set-up: a fresh engine and an empty PlayerPrefs file for each test, and the
	/// check that no script threw on the way.</summary>
	public abstract class GameTest : IDisposable
	{
		readonly string prefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");

		protected GameTest()
		{
			Engine.Reset();
			PlayerPrefs.Path = prefsPath;
			UnityEngine.Random.seed = 1;
		}

		/// <summary>Fails the test if a script logged an exception.</summary>
		protected static void AssertNoExceptions()
		{
			Assert.True(Engine.Exceptions.Count == 0, Engine.Exceptions.Count == 0 ? "" : Engine.Exceptions[0].ToString());
		}

		public void Dispose()
		{
			if (File.Exists(prefsPath)) File.Delete(prefsPath);
		}
	}
}
