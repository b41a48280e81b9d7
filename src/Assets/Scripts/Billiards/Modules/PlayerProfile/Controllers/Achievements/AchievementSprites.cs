/*
 * Serializable wrapper around a sprite list, so Unity can serialize it as a field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers.Achievements
{
    [Serializable]
    public class AchievementSprites
    {
        public List<Sprite> sprites = new List<Sprite>();
    }
}
