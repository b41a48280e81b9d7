/*
 * Empty MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Cue
{
    public class GhostBallView : MonoBehaviour
    {
    }
}
