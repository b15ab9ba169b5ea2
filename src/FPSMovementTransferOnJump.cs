/*
 * Four named jump movement-transfer modes, serialized as integers zero to three.
 */
using System;

[System.Serializable]
public enum FPSMovementTransferOnJump : int
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}
