/*
 * Shared enums: whether to start fresh or load, and message severity levels.
 */
using UnityEngine;
using Piece;

namespace Novel
{
    public enum FirstAction
    {
        Start, Load
    }

    public enum MessageType
    {
        Error, Warning, Info
    }
}
