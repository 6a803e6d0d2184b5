/*
 * Adds nothing to St004LockedCover and only gives that behaviour a type named for this stage.
 */
using UnityEngine;

public class St031Locked : St004LockedCover
{
}
