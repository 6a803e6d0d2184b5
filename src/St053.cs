/*
 * Declares stage St053 with no members beyond those inherited from StageBase.
 */
using UnityEngine;

public class St053 : StageBase {
}
