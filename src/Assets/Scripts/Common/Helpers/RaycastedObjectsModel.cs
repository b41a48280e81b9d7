/*
 * Holds a list of UI raycast results, which SpriteInputHandler reads to detect UI in front of
 * sprites.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Common.Helpers
{
    public class RaycastedObjectsModel
    {
        public List<RaycastResult> RaycastedObjects { get; set; }
    }
}
