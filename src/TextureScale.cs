using UnityEngine;

/// <summary>
/// Resamples a texture in place to a new size, blending the four nearest source pixels.
/// </summary>
public class TextureScale
{
	public static void Bilinear (Texture2D tex, int newWidth, int newHeight)
	{
		Color[] src = tex.GetPixels();
		Color[] dst = new Color[newWidth * newHeight];
		int w = tex.width;
		int h = tex.height;
		// The corner pixels map onto each other, so a 2 px wide texture scaled to 3 px gets its
		// middle pixel half from each.
		float ratioX = (newWidth > 1) ? (w - 1f) / (newWidth - 1) : 0;
		float ratioY = (newHeight > 1) ? (h - 1f) / (newHeight - 1) : 0;

		for (int y = 0; y < newHeight; y++) {
			float fy = y * ratioY;
			int y0 = (int)fy;
			int y1 = Mathf.Min(y0 + 1, h - 1);
			for (int x = 0; x < newWidth; x++) {
				float fx = x * ratioX;
				int x0 = (int)fx;
				int x1 = Mathf.Min(x0 + 1, w - 1);
				Color bottom = Color.Lerp(src[y0 * w + x0], src[y0 * w + x1], fx - x0);
				Color top = Color.Lerp(src[y1 * w + x0], src[y1 * w + x1], fx - x0);
				dst[y * newWidth + x] = Color.Lerp(bottom, top, fy - y0);
			}
		}

		tex.Resize(newWidth, newHeight);
		tex.SetPixels(dst);
		tex.Apply();
	}
}
