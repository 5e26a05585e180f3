using UnityEngine;

public enum AspectRatio
{
	Aspect4by3,
	Aspect3by2,
	Aspect16by10,
	Aspect5by3,
	Aspect16by9
}

// The screen's shape: the listed ratio nearest to the long side over the short side.
public static class AspectRatios
{
	private static float[] ratios = { 4f / 3f, 3f / 2f, 16f / 10f, 5f / 3f, 16f / 9f };

	public static AspectRatio GetAspectRatio()
	{
		float w = Mathf.Max(Screen.width, Screen.height);
		float h = Mathf.Min(Screen.width, Screen.height);
		float r = w / h;
		int best = 0;
		for (int i = 1; i < ratios.Length; i++) {
			if (Mathf.Abs(ratios[i] - r) < Mathf.Abs(ratios[best] - r)) {
				best = i;
			}
		}
		return (AspectRatio)best;
	}
}
