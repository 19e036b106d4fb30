using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a movie scene as it would hold it: a black full-screen fade image and the movie's
/// controller, with its fade speeds and durations. The movie itself is not drawn.
/// </summary>
public class Movie : Stage
{
	public Image Fade;
	public MonoBehaviour Controller;

	/// <summary>Empties the scene and builds movie number (1 to 3); the first frame starts it.</summary>
	public static Movie Build(int number)
	{
		Engine.Reset("Movie" + number);
		Movie m = new Movie();
		m.Name = "Movie" + number;
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
		GameObject fade = new GameObject("Fade", typeof(RectTransform));
		fade.transform.SetParent(canvas.transform, false);
		m.Fade = fade.AddComponent<Image>();
		m.Fade.color = Color.black;
		GameObject control = new GameObject("MovieController");
		Type[] controllers = { typeof(TrailerController), typeof(TrailerController2), typeof(TrailerController3) };
		m.Controller = (MonoBehaviour)control.AddComponent(controllers[number - 1]);
		Mission.Set(m.Controller, "FadeImg", m.Fade);
		Mission.Set(m.Controller, "fadeInSpeed", 3f);
		Mission.Set(m.Controller, "fadeOutSpeed", 3f);
		if (m.Controller is TrailerController2 two) two.Duration = 30f;
		if (m.Controller is TrailerController3 three)
		{
			three.Duration = 5f;
			three.Duration2 = 10f;
			three.Duration3 = 20f;
		}
		return m;
	}

	public override IEnumerable<(string label, string value)> Shown()
	{
		yield return ("Fade", Fade.enabled ? "shown" : "hidden");
	}
}
