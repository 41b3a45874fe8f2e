/*
 * Parameterless callback invoked when an operation completes.
 */
using UnityEngine;

namespace Novel
{
    public delegate void CompleteDelegate();
}
