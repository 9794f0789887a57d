/*
 * Stand-in for the game's UnityEngine.
 */
namespace UnityEngine;

public struct Rect { }
