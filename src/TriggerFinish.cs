/*
 * Declares a MonoBehaviour type with no members beyond what it inherits.
 */
using UnityEngine;

public class TriggerFinish : MonoBehaviour
{
}
