/*
 * Shared static read-only Color values for damage and dodge, built from 0–255 byte channels.
 */
using UnityEngine;

public class MySimpleColor
{
    //255,64,64,255
    public static readonly Color Damage = new Color32(255, 64, 64, 255);
    //50,50,50,255
    public static readonly Color Dodge = new Color32(50, 50, 50, 255);
}
