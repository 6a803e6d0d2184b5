/*
 * Adds nothing to St004Wood and only gives that behaviour a type named for this stage.
 */
using UnityEngine;

public class St023Wood : St004Wood
{
}
