/*
 * Declares St050Button, which adds no members to the inherited St049Button.
 */
using UnityEngine;

public class St050Button : St049Button
{
}
