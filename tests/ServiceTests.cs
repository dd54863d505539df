using System;
using System.Linq;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	/// <summary>
	/// Returns true when every active object whose name ends in Wall has a trigger collider, so the
	/// character passes through. With no such active object, All also gives true.
	/// </summary>
	static bool WallsPassable()
	{
		return EngineLoop.Objects.Where(g => g.activeInHierarchy && g.name.EndsWith("Wall")).All(g => g.GetComponent<BoxCollider2D>().isTrigger);
	}

	[Fact]
	public void RewardedVideoContinuesTheRunOnceInRevivalMode()
	{
		using (Play p = new Play())
		{
			p.Started().Do("wait 0.5");
			p.Crash();
			Assert.False(WallsPassable());
			p.Do("click ContinueButton");
			Assert.Contains("Unity Ads: video played to the end", p.Log);
			Assert.Equal(GameState.PLAY, p.gm.state);
			// The run resumes at speed 4 with the revival trigger and passable walls. 1.5 s later
			// the character is past x = 6 and the run is still going.
			Assert.Equal(4f, p.player.Speed);
			Assert.Equal("revival", p.player.animator.lastTrigger);
			Assert.True(WallsPassable());
			p.Do("wait 1.5");
			Assert.True(p.player.transform.position.x > 6);
			Assert.Equal(GameState.PLAY, p.gm.state);
			p.Do("wait 1");
			// About 2.5 s after the revival it faces left with the walls still open, and 0.6 s
			// later they are solid again. The second crash hides ContinueButton, so each run gets
			// only one revival.
			Assert.Equal(CharacterState.LEFT, p.player.state);
			Assert.True(WallsPassable());
			p.Do("wait 0.6");
			Assert.False(WallsPassable());
			p.Crash();
			Assert.False(p.gm.ContinueButton.activeSelf);
			Assert.True(p.gm.finalGUI.activeSelf);
		}
	}

	[Fact]
	public void FailedVideoShowsTheAdMobVideoAndTheRunGoesOnWhenItCloses()
	{
		using (Play p = new Play(load: false))
		{
			UnityEngine.Advertisements.Advertisement.isSupported = false;
			p.scene.Load();
			p.Started();
			p.Crash();
			p.Do("click ContinueButton");
			Assert.Contains("Unity Ads: not initialized, video failed\nAdMob: YOUR_MOVIE_AD_UNIT_ID shown, closed by the player", p.Log);
			// Only the movie ad was shown here, and only its load count reaches two. The
			// interstitial test below shows the same pattern the other way round.
			Assert.Equal(2, p.Count("YOUR_MOVIE_AD_UNIT_ID loaded"));
			Assert.Equal(1, p.Count("YOUR_INTERSTITIAL_AD_UNIT_ID loaded"));
			Assert.Equal(GameState.PLAY, p.gm.state);
			Assert.Equal("revival", p.player.animator.lastTrigger);
		}
	}

	[Fact]
	public void EveryThirdGameShowsTheInterstitialAndLoadsTheNextOne()
	{
		using (Play p = new Play())
		{
			p.Do("wait 3.1");
			for (int game = 1; game <= 3; game++)
			{
				Assert.DoesNotContain("YOUR_INTERSTITIAL_AD_UNIT_ID shown", p.Log);
				p.Do("click StartLabel");
				p.Crash();
				// The interstitial must not appear after the first two game overs, only after the
				// third, which leaves it loaded twice.
				if (game < 3)
					p.Do("click RetryButton");
			}
			Assert.Contains("YOUR_INTERSTITIAL_AD_UNIT_ID shown, closed by the player", p.Log);
			Assert.Equal(2, p.Count("YOUR_INTERSTITIAL_AD_UNIT_ID loaded"));
			Assert.Equal(1, p.Count("YOUR_MOVIE_AD_UNIT_ID loaded"));
		}
	}

	[Fact]
	public void RankShowsTheLeaderboardWithTheBestScoreAndAchievementsAreKept()
	{
		using (Play p = new Play())
		{
			p.Started().Do("wait 0.5");
			p.Crash();
			p.Do("click RetryButton", "click RankButton");
			Assert.Contains("Play Games: leaderboard shown\nPlay Games: leaderboard YOUR_LEADERBOARD_ID best " + PlayerPrefs.GetInt("pref_best"), p.Log);
			Assert.Contains("Play Games: achievement YOUR_ACHIEVEMENT_ID_GAME_START 100, 1 reported", p.Log);
			Assert.Contains("Play Games: achievement YOUR_ACHIEVEMENT_ID_GAME_OVER 100, 2 reported", p.Log);
		}
	}

	[Fact]
	public void AndroidUtilReadsTheDisplayAndReachesTheActivity()
	{
		using (Play p = new Play())
		{
			Assert.Equal(1080, AndroidUtil.WidthPixels);
			Assert.Equal(1920, AndroidUtil.HeightPixels);
			Assert.Equal(AndroidUtil.XXHDPI, AndroidUtil.DensityDPI);
			Assert.Equal(3f, AndroidUtil.Density);
			Assert.Equal(480f, AndroidUtil.YDPI);
			AndroidUtil.holdUI();
			AndroidUtil.SetGameObject("Other");
			AndroidUtil.connectGoogleApi();
			AndroidUtil.uploadLeaderboard("board", 12);
			AndroidUtil.showLeaderboard("board");
			AndroidUtil.LogMessage("tag", "message");
			AndroidUtil.ToastMessage("hello", AndroidUtil.TOAST_LENGTH_LONG);
			// EndsWith pins both the order of the activity calls and that each logs exactly one
			// line. The long toast length logs as 1.
			Assert.EndsWith("activity: setSystemUIVisiblity 5381\nactivity: setGameObjectName Other\nactivity: connectGoogleApi \n"
				+ "activity: uploadLeaderboard board 12\nactivity: showLeaderboard board\nactivity: log tag message\nactivity: toastMsg hello 1\n", p.Log);
		}
	}

	[Fact]
	public void UnsupportedAppStateClientRefusesANullMessageAndThrowsItsMessage()
	{
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
		UnsupportedAppStateClient client = new UnsupportedAppStateClient("no app state");
		Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.UpdateState(0, new byte[0], null)).Message);
	}
}
