/*
 * Three player postures, stored as integer values zero to two.
 */
using System;

[System.Serializable]
public enum Action : int
{
    Stand = 0,
    Crouch = 1,
    Prone = 2,
}
