/*
 * Static settings and flags shared between scripts; being static, they keep their values across
 * scene loads. GameManager reads several of them.
 */
using System;
using UnityEngine;

[Serializable]
public class Globals : MonoBehaviour
{
    [NonSerialized]
    public static bool animatedwater = true;

    [NonSerialized]
    public static bool obstakels;

    [NonSerialized]
    public static bool grotevliegtuigen;

    [NonSerialized]
    public static bool schaduwen = true;

    [NonSerialized]
    public static bool sound = true;

    [NonSerialized]
    public static bool music = true;

    [NonSerialized]
    public static bool alarm_aan;

    /// <summary>
    /// GameManager.Start resets this to false.
    /// </summary>
    [NonSerialized]
    public static bool ontploft;
}
