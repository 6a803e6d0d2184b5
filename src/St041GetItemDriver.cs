using UnityEngine;

/// <summary>
/// St032GetItemDriverの流用
/// </summary>
public class St041GetItemDriver : St032GetItemDriver {
}
