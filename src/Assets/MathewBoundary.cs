/*
 * X range that clamps the player during the boss fight.
 */
using UnityEngine;

[System.Serializable]
public struct MathewBoundary
{
    public float xMin;
    public float xMax;
}
