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
		switch (number)
		{
			case 1:
				TrailerController one = control.AddComponent<TrailerController>();
				one.FadeImg = m.Fade;
				one.fadeInSpeed = 3f;
				one.fadeOutSpeed = 3f;
				m.Controller = one;
				break;
			case 2:
				TrailerController2 two = control.AddComponent<TrailerController2>();
				two.FadeImg = m.Fade;
				two.fadeInSpeed = 3f;
				two.fadeOutSpeed = 3f;
				two.Duration = 30f;
				m.Controller = two;
				break;
			default:
				TrailerController3 three = control.AddComponent<TrailerController3>();
				three.FadeImg = m.Fade;
				three.fadeInSpeed = 3f;
				three.fadeOutSpeed = 3f;
				three.Duration = 5f;
				three.Duration2 = 10f;
				three.Duration3 = 20f;
				m.Controller = three;
				break;
		}
		return m;
	}

	public override IEnumerable<(string label, string value)> Shown()
	{
		yield return ("Fade", Fade.enabled ? "shown" : "hidden");
	}
}
