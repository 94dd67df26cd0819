using System;
using UnityEngine;

/// <summary>
/// Low-pass biquad filter (second order, Q 0.707) on the sound that passes through this object,
/// at the output sample rate. ModulsonPlay moves cutoffFrequency while the music plays.
/// </summary>
[Serializable]
public class BiQuad : MonoBehaviour
{
	public float cutoffFrequency = 5000;
	public float q = 0.7071f;

	private float oldCutoff = -1;
	private float b0, b1, b2, a1, a2;
	private float[] x1 = new float[8], x2 = new float[8], y1 = new float[8], y2 = new float[8];

	private void Coefficients()
	{
		float rate = AudioSettings.outputSampleRate;
		float f = Math.Max(10f, Math.Min(cutoffFrequency, rate * 0.49f));
		double w0 = 2 * Math.PI * f / rate;
		double alpha = Math.Sin(w0) / (2 * q);
		double cos = Math.Cos(w0);
		double a0 = 1 + alpha;
		b0 = (float)((1 - cos) / 2 / a0);
		b1 = (float)((1 - cos) / a0);
		b2 = b0;
		a1 = (float)(-2 * cos / a0);
		a2 = (float)((1 - alpha) / a0);
		oldCutoff = cutoffFrequency;
	}

	/// <summary>
	/// Filters the interleaved samples in place, one filter state per channel.
	/// </summary>
	public virtual void OnAudioFilterRead(float[] data, int channels)
	{
		if (cutoffFrequency != oldCutoff) Coefficients();
		for (int i = 0; i < data.Length; i++)
		{
			int c = i % channels;
			float x = data[i];
			float y = b0 * x + b1 * x1[c] + b2 * x2[c] - a1 * y1[c] - a2 * y2[c];
			x2[c] = x1[c];
			x1[c] = x;
			y2[c] = y1[c];
			y1[c] = y;
			data[i] = y;
		}
	}
}
