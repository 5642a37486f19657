// Stand-in for Unity's Texture2D: pixels kept in memory; PNG encoding hands on to StbImageWriteSharp.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine;

public class Texture2D : Object
{
    public int width, height;
    readonly Color[] pixels;

    public Texture2D(int width, int height)
    {
        this.width = width;
        this.height = height;
        pixels = new Color[width * height];
    }

    public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

    public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

    public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

    /// <summary>Nothing to upload: there is no graphics card behind the stand-in.</summary>
    public void Apply() { }

    /// <summary>Copies from the screen, which is blank (black): no renderer stands behind it.</summary>
    public void ReadPixels(Rect source, int destX, int destY)
    {
        for (int y = 0; y < source.height; y++)
            for (int x = 0; x < source.width; x++)
                SetPixel(destX + x, destY + y, new Color(0, 0, 0, 1));
    }

    /// <summary>Row y = 0 is the bottom row here and a PNG's first row is the top, so rows are flipped.</summary>
    public byte[] EncodeToPNG()
    {
        byte[] rgba = new byte[pixels.Length * 4];
        for (int i = 0; i < pixels.Length; i++)
        {
            Color c = GetPixel(i % width, height - 1 - i / width);
            float[] channels = { c.r, c.g, c.b, c.a };
            for (int k = 0; k < 4; k++) rgba[i * 4 + k] = (byte)Math.Round(Math.Clamp(channels[k], 0, 1) * 255);
        }
        MemoryStream png = new MemoryStream();
        new ImageWriter().WritePng(rgba, width, height, ColorComponents.RedGreenBlueAlpha, png);
        return png.ToArray();
    }
}
