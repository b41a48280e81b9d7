/*
 * Declares no members, so attaching it adds no behaviour of its own.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Lobby.Animations
{
    public class AnimationElement : MonoBehaviour
    {
    }
}
