/*
 * Adds nothing to St001TapPanel1 and has the same tap-once behavior under its own type.
 */
using UnityEngine;

public class St001TapPanel2 : St001TapPanel1
{
}
