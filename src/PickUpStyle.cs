/*
 * Two pick-up behaviours, replacing or adding, stored as integer values.
 */
using System;

[System.Serializable]
public enum PickUpStyle : int
{
    Replace = 0,
    Add = 1,
}
