using System;

/// <summary>
/// Selects which mouse axes drive rotation: both, horizontal only, or vertical only.
/// </summary>
[System.Serializable]
public enum RotationAxes : int
{
    MouseXAndY = 0,
    MouseX = 1,
    MouseY = 2,
}
