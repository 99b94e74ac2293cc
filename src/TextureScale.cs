/*
 * Resizes a texture in place by bilinear sampling. Each new pixel maps back to a fractional
 * position in the old grid and blends that position's four neighbours. The old pixels are read
 * before Resize, and the new ones are written after it.
 */
using UnityEngine;

/// <summary>
/// Menja velicinu teksture na mestu, bilinearnim uzorkovanjem.
/// </summary>
public class TextureScale
{
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        Color[] stari = tex.GetPixels();
        int sirina = tex.width;
        int visina = tex.height;
        Color[] novi = new Color[newWidth * newHeight];
        // Krajnji pikseli nove slike padaju na krajnje piksele stare.
        float korakX = newWidth > 1 ? (float)(sirina - 1) / (newWidth - 1) : 0f;
        // A target size of 1 gives a step of 0, so that axis samples only the first row or column.
        float korakY = newHeight > 1 ? (float)(visina - 1) / (newHeight - 1) : 0f;

        for (int y = 0; y < newHeight; y++)
        {
            float sy = y * korakY;
            int y0 = (int)sy;
            // The neighbour index is clamped so the last pixel stays in range. For example, 4 rows
            // scaled to 7 give a step of 3/6 = 0.5, and y = 6 gives sy = 3, y0 = 3, y1 = 3 and ty
            // = 0.
            int y1 = Mathf.Min(y0 + 1, visina - 1);
            float ty = sy - y0;
            for (int x = 0; x < newWidth; x++)
            {
                float sx = x * korakX;
                int x0 = (int)sx;
                int x1 = Mathf.Min(x0 + 1, sirina - 1);
                float tx = sx - x0;
                Color dole = Color.Lerp(stari[x0 + y0 * sirina], stari[x1 + y0 * sirina], tx);
                Color gore = Color.Lerp(stari[x0 + y1 * sirina], stari[x1 + y1 * sirina], tx);
                novi[x + y * newWidth] = Color.Lerp(dole, gore, ty);
            }
        }

        tex.Resize(newWidth, newHeight);
        tex.SetPixels(novi);
        tex.Apply();
    }
}
