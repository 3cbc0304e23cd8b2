/*
 * Animator state behaviour with no overrides, so it changes nothing.
 */
using UnityEngine;

public class WalkState : StateMachineBehaviour
{
}
