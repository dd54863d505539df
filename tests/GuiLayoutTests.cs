/*
 * Starts Gui_Layout's alpha fade on a lone text or texture object loaded into EngineLoop, then
 * steps frames one by one to check where the fade lands and how it loops.
 */
using UnityEngine;
using Xunit;

public class GuiLayoutTests
{
	[Fact]
	public void FadeReachesItsTargetAndInitializeAnimationPutsItBack()
	{
		GameObject g = new GameObject("Label");
		GUIText text = g.AddComponent<GUIText>();
		Gui_Layout layout = g.AddComponent<Gui_Layout>();
		EngineLoop.Load(g);
		layout.animate(Gui_Layout.animationValue.alpha, 0f, 1f, 4f, false);
		Assert.Equal(0f, text.color.a);
		// Eight frames leave alpha in 0.5..0.6, and sixteen must reach exactly 1, so the fade
		// halts at its target instead of running past it.
		for (int n = 0; n < 8; n++)
			EngineLoop.Frame();
		Assert.InRange(text.color.a, 0.5f, 0.6f);
		for (int n = 0; n < 8; n++)
			EngineLoop.Frame();
		Assert.Equal(1f, text.color.a);
		layout.initializeAnimation();
		Assert.Equal(0f, text.color.a);
	}

	[Fact]
	public void LoopStartsTheFadeOver()
	{
		GameObject g = new GameObject("Picture");
		GUITexture picture = g.AddComponent<GUITexture>();
		Gui_Layout layout = g.AddComponent<Gui_Layout>();
		EngineLoop.Load(g);
		layout.animate(Gui_Layout.animationValue.alpha, 1f, 0f, 6f, true);
		bool faded = false;
		for (int n = 0; n < 14; n++)
		{
			EngineLoop.Frame();
			// Alpha must reach exactly 0 on some frame, and ending back in 0.5..0.95 after 14
			// frames shows the fade restarted from 1.
			faded |= picture.color.a == 0f;
		}
		Assert.True(faded);
		Assert.InRange(picture.color.a, 0.5f, 0.95f);
	}
}
