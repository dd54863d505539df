/*
 * Plays the whole scene through the Play helper's commands (waits, taps, clicks, focus) and checks
 * the screen dump, the captured log, PlayerPrefs and scene objects across the splash, runs,
 * scoring, crashes, retry, sound and layout. Each test opens its own Play, and a Play opened with
 * kept prefs sees what the one before wrote to the file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void LaunchShowsTheSplashThenTheStartScreen()
	{
		using (Play p = new Play())
		{
			// The splash is still up at 2.9 s and gone at 3.1 s, and by then the log holds the
			// banner, inventory and sign-in lines.
			p.Do("wait 2.9");
			Assert.Contains("Splash: [splash]", p.Show());
			p.Do("wait 0.2");
			string screen = p.Show();
			Assert.DoesNotContain("Splash", screen);
			Assert.Contains("ResultMeter: <size=200>0</size> cm", screen);
			Assert.Contains("SoundButton: [sound_on]", screen);
			Assert.Contains("AdMob: YOUR_BANNER_AD_UNIT_ID shown", p.Log);
			Assert.Contains("OpenIAB: inventory []", p.Log);
			Assert.Contains("Play Games: signed in", p.Log);
		}
		// load: false lets the screen height change before the scene is laid out. At 1280 of 1920
		// the sizes scale by two thirds and are truncated: 200 becomes 133 and the speed pop's 100
		// becomes 66.
		using (Play p = new Play(load: false))
		{
			Screen.height = 1280;
			p.scene.Load();
			p.Do("wait 3.1");
			Assert.Contains("ResultMeter: <size=133>0</size> cm", p.Show());
			Assert.Equal("<size=66>SPEED UP!</size>", p.gm.speedPop.GetComponent<GUIText>().text);
		}
	}

	[Fact]
	public void BestScoreAndSoundSettingComeBackAfterARestart()
	{
		using (Play p = new Play())
		{
			p.Started().Do("wait 1");
			p.Crash();
			p.Do("click RetryButton", "click SoundButton");
		}
		// This is read after the first Play is disposed, so the best score must come from the
		// prefs file that the second Play keeps.
		int best = PlayerPrefs.GetInt("pref_best");
		Assert.True(best > 0);
		using (Play p = new Play(keepPrefs: true))
		{
			p.Do("wait 3.1");
			Assert.Contains("SoundButton: [sound_off]", p.Show());
			p.Do("click StartLabel");
			p.Crash();
			Assert.DoesNotContain("sound: bgm", p.Log);
			Assert.Contains("<size=300>" + best + "</size>", p.gm.bestMeter.text);
		}
	}

	[Fact]
	public void StartLabelStartsARunOnlyAfterTheSplash()
	{
		using (Play p = new Play())
		{
			// A click at 1 s falls inside the splash, so a second later the state must still be
			// OVER.
			p.Do("wait 1", "click StartLabel", "wait 1");
			Assert.Equal(GameState.OVER, p.gm.state);
			p.Started().Do("wait 1.1");
			string screen = p.Show();
			Assert.Contains("game PLAY", screen);
			Assert.Contains("music on", screen);
			Assert.DoesNotContain("StartLabel:", screen);
			Assert.Contains("sound: bgm", p.Log);
			Assert.True(p.Meter >= 1);
		}
	}

	[Fact]
	public void TapTurnsTheCharacterDuringARunOnly()
	{
		using (Play p = new Play())
		{
			// The tap before the run leaves the character facing right. Only the two taps during
			// the run turn it and make a sound.
			p.Do("wait 3.1", "tap");
			Assert.Equal(CharacterState.RIGHT, p.player.state);
			p.Do("click StartLabel", "tap");
			Assert.Equal(CharacterState.LEFT, p.player.state);
			p.Do("tap");
			Assert.Equal(CharacterState.RIGHT, p.player.state);
			Assert.Equal(2, p.Count("sound: tap"));
		}
	}

	[Fact]
	public void TapIsSilentWhenSoundIsOff()
	{
		using (Play p = new Play(load: false))
		{
			// Set before Load so the scene reads 1, which the sound button test below shows is the
			// sound-off value.
			PlayerPrefs.SetInt("pref_sound", 1);
			p.scene.Load();
			p.Started().Do("tap");
			Assert.Equal(CharacterState.LEFT, p.player.state);
			Assert.DoesNotContain("sound: tap", p.Log);
		}
	}

	/// <summary>
	/// Picks the highest active object named like a pattern prefab. Clones keep their prefab's
	/// name, so this finds the topmost course piece.
	/// </summary>
	static GameObject Top(PathManager path)
	{
		return EngineLoop.Objects.Where(g => g.activeInHierarchy && path.PatternPrefab.Any(x => x.name == g.name))
			.OrderByDescending(g => g.transform.position.y).First();
	}

	[Fact]
	public void CourseScrollsRecyclesTurnsTheCameraAndChangesTint()
	{
		using (Play p = new Play())
		{
			PathManager path = p.scene.path;
			Color basic = path.Start_Path.GetComponent<SpriteRenderer>().color;
			p.Started();
			float y = Top(path).transform.position.y;
			p.Steer(9);
			Assert.Equal(GameState.PLAY, p.gm.state);
			Assert.False(path.Start_Path.activeSelf);
			Assert.True(Top(path).transform.position.y < y);
			Assert.NotEqual(0f, EngineLoop.Objects.First(g => g.name == "BackgroundA").transform.position.y);
			int index = path.CurrentIndex;
			// The expected camera size by course index is 8 for index 0, 10 for index 1 or 2 and
			// 12 above that, compared to one decimal place.
			Assert.Equal(index == 0 ? 8f : index < 3 ? 10f : 12f, p.scene.camera.orthographicSize, 1);
			Assert.NotEqual(basic, Top(path).GetComponent<SpriteRenderer>().color);
		}
	}

	[Fact]
	public void NoPatternComesTwiceInARow()
	{
		using (Play p = new Play())
		{
			p.Do("wait 0.1");
			// The raised speed pushes many patterns past within 600 frames. On each frame, either
			// the same top piece has moved down or a new one with a different name has taken its
			// place.
			p.scene.path.speed = 160;
			GameObject upper = Top(p.scene.path);
			for (int n = 0; n < 600; n++)
			{
				float y = upper.transform.position.y;
				EngineLoop.Frame();
				GameObject top = Top(p.scene.path);
				Assert.True(top != upper ? top.name != upper.name : top.transform.position.y < y);
				upper = top;
			}
		}
	}

	[Fact]
	public void SpeedRisesAt20Meters()
	{
		using (Play p = new Play())
		{
			p.Started();
			while (p.Meter < 20)
				p.Steer(0.05f);
			// The speed is compared to three decimal places. The speed-up sound and the 20 m
			// achievement must already be logged by then.
			Assert.Equal(4.16f, p.player.Speed, 3);
			Assert.Contains("sound: speed_up", p.Log);
			Assert.Contains("Play Games: achievement YOUR_ACHIEVEMENT_ID_METER_20 100", p.Log);
			p.Steer(0.4f);
			Assert.Contains("SpeedPop: <size=100>SPEED UP!</size>\n", p.Show());
			while (p.Meter < 22)
				p.Steer(0.05f);
			p.Steer(0.2f);
			Assert.Contains("SpeedPop: <size=100>SPEED UP!</size> alpha 0\n", p.Show());
		}
	}

	[Fact]
	public void CrashEndsTheRunAndShowsTheFinalScreenAfterTheDeathAnimation()
	{
		using (Play p = new Play())
		{
			p.Started().Do("wait 1");
			while (p.gm.state == GameState.PLAY)
				p.Do("wait 0.05");
			// The camera still moves 0.1 s after the run ends, while the final GUI stays hidden
			// until the 1.5 s wait has passed.
			Vector3 camera = p.scene.camera.transform.position;
			p.Do("wait 0.1");
			Assert.NotEqual(camera, p.scene.camera.transform.position);
			Assert.Equal(CharacterState.DEATH, p.player.state);
			Assert.Equal("death", p.player.animator.lastTrigger);
			Assert.Contains("sound: game_over", p.Log);
			Assert.Equal(p.Meter, PlayerPrefs.GetInt("pref_best"));
			Assert.Contains("<size=300>" + p.Meter + "</size>", p.gm.bestMeter.text);
			Assert.False(p.gm.finalGUI.activeSelf);
			p.Do("wait 1.5");
			string screen = p.Show();
			Assert.Contains("ContinueButton: [continue]", screen);
			Assert.Contains("RetryButton: [retry]", screen);
		}
	}

	[Fact]
	public void RetryResetsCourseCharacterMeterAndScreens()
	{
		using (Play p = new Play())
		{
			p.Started().Do("wait 1");
			p.Crash();
			p.Do("click RetryButton");
			string screen = p.Show();
			// Retry puts the state, character, camera, course and start label back to their launch
			// values, and StartLabel works at once.
			Assert.Contains("game OVER, player RIGHT x 0 speed 0, camera x 0 size 8", screen);
			Assert.Contains("StartPath: course y 0 ", screen);
			Assert.Contains("StartLabel: TAP TO START", screen);
			Assert.Contains("ResultMeter: <size=200>0</size> cm", screen);
			Assert.DoesNotContain("RetryButton", screen);
			p.Do("click StartLabel");
			Assert.Equal(GameState.PLAY, p.gm.state);
		}
	}

	[Fact]
	public void SoundButtonFlipsTheSettingAndItsTexture()
	{
		using (Play p = new Play())
		{
			p.Do("wait 3.1", "click SoundButton");
			Assert.Equal(1, PlayerPrefs.GetInt("pref_sound"));
			Assert.Contains("SoundButton: [sound_off]", p.Show());
			p.Do("click StartLabel");
			Assert.True(p.gm.BGMPlayer.mute);
			p.Crash();
			p.Do("click RetryButton", "click SoundButton");
			Assert.Equal(0, PlayerPrefs.GetInt("pref_sound"));
			Assert.Contains("SoundButton: [sound_on]", p.Show());
			p.Do("click StartLabel");
			Assert.Contains("music on", p.Show());
		}
	}

	[Fact]
	public void FocusLaysOutAgainAndHoldsTheImmersiveFlags()
	{
		using (Play p = new Play())
		{
			p.Do("wait 0.1");
			Screen.width = 720;
			Screen.height = 1280;
			int held = p.Count("activity: setSystemUIVisiblity 5381");
			p.Do("focus");
			Assert.Equal(new Rect(0, 0, 720, 1280), p.gm.NonGameBg.GetComponent<GUITexture>().pixelInset);
			// At 720 x 1280 the meter sits at half the width (360) and 85% of the height (1088 of
			// 1280). The focus must add exactly one more of the held activity line.
			Assert.Equal(new Vector2(360, 1088), p.gm.resultMeter.pixelOffset);
			Assert.Equal(held + 1, p.Count("activity: setSystemUIVisiblity 5381"));
		}
	}
}
