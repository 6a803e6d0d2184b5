/*
 * Declares a stage that adds nothing to the StageBase behaviour.
 */
using UnityEngine;

public class St012 : StageBase
{
}
