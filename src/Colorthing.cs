using UnityEngine;

/// <summary>
/// A wire-puzzle port's colour: "red", "blue" or "green", written by global at Start.
/// </summary>
public class Colorthing : MonoBehaviour
{
    public string color;
}
