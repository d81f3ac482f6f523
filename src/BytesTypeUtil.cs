/*
 * Declares an empty internal class with no members or behaviour.
 */
using UnityEngine;

internal class BytesTypeUtil
{
}
