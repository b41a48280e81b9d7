/*
 * Holds preloaded assets on a prefab; AssetsHolderPreloaderTask copies its shop sprites, default
 * avatar and sounds into the asset manager.
 */
using Assets.Scripts.Billiards.Modules.PlayerProfile.Controllers.Achievements;
using Assets.Scripts.Common.Helpers;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader
{
  public class AssetPreloadHolder : StrangeBehaviour
  {
    public Texture2D DefaultAvatar;

    public List<Sprite> ShopGenericItem = new List<Sprite>();

    public List<Object> Sounds = new List<Object>();

    public List<AchievementSprites> Achievements = new List<AchievementSprites>();

    public List<GameObject> Prefabs = new List<GameObject>();
  }
}
