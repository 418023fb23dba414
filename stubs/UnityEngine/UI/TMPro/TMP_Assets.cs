// Stand-in for TMPro.TMP_FontAsset, TMP_SpriteAsset and the TMPro enums FontStyles and
// TextAlignmentOptions: blank assets and the engine's enum values.
using System;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
    }

    public class TMP_SpriteAsset : ScriptableObject
    {
    }

    [Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        LowerCase = 8,
        UpperCase = 16,
        SmallCaps = 32,
        Strikethrough = 64,
        Superscript = 128,
        Subscript = 256,
        Highlight = 512
    }

    // Horizontal part: Left 1, Center 2, Right 4, Justified 8, Flush 16, Geometry 32;
    // vertical part: Top 256, Middle 512, Bottom 1024, Baseline 2048, Midline 4096, Capline 8192.
    public enum TextAlignmentOptions
    {
        TopLeft = 257,
        Top = 258,
        TopRight = 260,
        TopJustified = 264,
        Left = 513,
        Center = 514,
        Right = 516,
        Justified = 520,
        BottomLeft = 1025,
        Bottom = 1026,
        BottomRight = 1028,
        BottomJustified = 1032,
        BaselineLeft = 2049,
        Baseline = 2050,
        BaselineRight = 2052,
        MidlineLeft = 4097,
        Midline = 4098,
        MidlineRight = 4100,
        CaplineLeft = 8193,
        Capline = 8194,
        CaplineRight = 8196
    }
}
