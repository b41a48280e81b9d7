/*
 * An empty component; TapAction uses it only to reach and activate its GameObject.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Tutorial
{
    public class TapIndicator : MonoBehaviour
    {
    }
}
