/*
 * String constants for tag names; each value equals its constant name.
 */
using UnityEngine;

public class Tag
{
    public const string Player = "Player";
    public const string AI = "AI";
    public const string Wall = "Wall";
    public const string NOS1 = "NOS1";
    public const string NOS2 = "NOS2";
}
