/*
 * Adds nothing to St041GetItemKey and only gives that behaviour a type named for this stage.
 */
using UnityEngine;

public class St031GetItemKey : St041GetItemKey
{
}
