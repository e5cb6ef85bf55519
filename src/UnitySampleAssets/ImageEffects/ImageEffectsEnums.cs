/*
 * Option enumerations for image effects: antialiasing, bloom and shaft blending, depth of field,
 * HDR bloom, lens flares, sun shafts, colour correction and tweak level.
 */
using System;
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
    public enum AAMode
    {
        FXAA2 = 0,
        FXAA3Console = 1,
        FXAA1PresetA = 2,
        FXAA1PresetB = 3,
        NFAA = 4,
        SSAA = 5,
        DLAA = 6,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    /// <summary>
    /// Marked as Flags: BackgroundAndForeground is 3, the bitwise OR of Background (1) and
    /// Foreground (2).
    /// </summary>
    [Flags]
    public enum BokehDestination
    {
        Background = 1,
        Foreground = 2,
        BackgroundAndForeground = 3,
    }

    public enum ColorCorrectionMode
    {
        Simple = 0,
        Advanced = 1,
    }

    public enum Dof34QualitySetting
    {
        OnlyBackground = 1,
        BackgroundAndForeground = 2,
    }

    /// <summary>
    /// Blurriness values are 1, 2 and 4 rather than sequential numbers.
    /// </summary>
    public enum DofBlurriness
    {
        Low = 1,
        High = 2,
        VeryHigh = 4,
    }

    /// <summary>
    /// Resolution values rise as quality falls: High is 2 and Low is 4.
    /// </summary>
    public enum DofResolution
    {
        High = 2,
        Medium = 3,
        Low = 4,
    }

    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }

    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2,
    }

    public enum ShaftsScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public enum SunShaftsResolution
    {
        Low = 0,
        Normal = 1,
        High = 2,
    }

    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
