/*
 * Serializable player settings written to and read from JSON.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerDataModel
{
    public bool isAudioEnabled;
}
