/*
 * Adds billiards-specific lookups to AssetsManager. The sound and shop-sprite dictionaries are
 * filled during preloading. Cue sprites are loaded by ID from Resources, with a default sprite
 * passed along. Avatars are downloaded once per user and kept in AvatarCacheModel. Achievement
 * images come from streaming assets or from a graphics service URL, and a placeholder-sized result
 * is turned into null.
 */
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Common.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Billiards.Modules.Preloader
{
  public class BilliardsAssetManager : AssetsManager
  {
    [Inject]
    public AvatarCacheModel AvatarCacheModel { get; set; }

    /// <summary>
    /// Maps a clip name to the ID returned by AndroidNativeAudio.load.
    /// </summary>
    private Dictionary<string, int> androidAudioClipsDictionary = new Dictionary<string, int>();
    public Dictionary<string, int> AndroidAudioClipsDictionary
    {
      get { return this.androidAudioClipsDictionary; }
    }

    private Dictionary<string, AudioClip> audioClipsDictionary = new Dictionary<string, AudioClip>();

    public Dictionary<string, AudioClip> AudioClipsDictionary
    {
      get { return this.audioClipsDictionary; }
    }

    private Dictionary<string, Sprite> shopSpriteDictionary = new Dictionary<string, Sprite>();

    public Dictionary<string, Sprite> ShopSpriteDictionary
    {
      get
      {
        return shopSpriteDictionary;
      }
      set
      {
        // Replacement works only while the dictionary is empty; once it holds entries, assignments
        // are ignored.
        if (shopSpriteDictionary.Count == 0)
          shopSpriteDictionary = value;
      }
    }    

    public Sprite DefalutCueSprite { get; internal set; }

    public string GraphiscServiceURL { get; internal set; }

    public BilliardsAssetManager()
    {
      this.DefalutCueSprite = Resources.Load<Sprite>("DynamicTextures/Cues/CUE_0");
      this.GraphiscServiceURL = string.Empty;
    }

    public bool ContainsCueAsset(string cueId)
    {
      var url = string.Format("DynamicTextures/Cues/{0}", cueId);
      return this.AssetExist(url);
    }

    public void GetCueSpriteForCueIdAsync(string cueId, Action<UnityEngine.Object> OnSpriteLoaded)
    {
      // The default cue sprite goes to LoadAsync as the fallback argument.
      this.LoadAsync<Sprite>(string.Format("DynamicTextures/Cues/{0}", cueId), OnSpriteLoaded, this.DefalutCueSprite);
    }

    public Texture2D DefalutAvatar { get; internal set; }

    public IEnumerator GetAvatar(int userId, string imgUrl, UnityAction<Texture2D> avatarTextureCallback)
    {
      // Downloads only on a cache miss, so a user's avatar is fetched at most once while it stays
      // cached.
      if (!this.AvatarCacheModel.HasAvatar(userId))
      {
        yield return this.CoroutineRunner.StartCoroutine(this.FillAvatarCache(userId, imgUrl));
      }

      Texture2D texture = this.AvatarCacheModel.GetAvatar(userId);

      avatarTextureCallback(texture);
    }

    private IEnumerator FillAvatarCache(int userId, string imgUrl)
    {
      var www = new WWW(imgUrl);

      yield return www;

      // A failed or non-static download caches the default avatar, so later requests for that user
      // reuse it without retrying.
      var texture = this.DefalutAvatar;

      if ((string.IsNullOrEmpty(www.error) && WWWHelper.IsStaticImage(www)))
      {
        texture = www.texture;
      }

      this.AvatarCacheModel.Add(userId, texture);
      www.Dispose();
    }

    public void GetAchievementImageForId(string achievementId, UnityAction<Sprite> callback)
    {
      string spriteUrl = string.Empty;

      // An empty service URL means local files. Otherwise the ID is appended directly, so the base
      // URL must end with a separator.
      if (this.GraphiscServiceURL == string.Empty)
      {
        spriteUrl = GenerateStreamingAssetsFilePath(achievementId);
      }
      else
      {
        spriteUrl = this.GraphiscServiceURL + achievementId + ".png";
      }

      this.CoroutineRunner.StartCoroutine(this.LoadAchievementImage(spriteUrl, callback));
    }

    private static string GenerateStreamingAssetsFilePath(string achievementId)
    {
      return Application.streamingAssetsPath + "/TempAchievements/" + achievementId + ".png";
    }

    private IEnumerator LoadAchievementImage(string spriteUrl, UnityAction<Sprite> callback)
    {
      WWW achievementFromWWW = new WWW(spriteUrl);
      Sprite achievementSprite = null;

      yield return achievementFromWWW;

      Texture2D texture = achievementFromWWW.texture;
      achievementFromWWW.Dispose();

      // An 8 by 8 texture is treated as the failed-download placeholder; it is destroyed and the
      // callback receives null.
      if (!this.CheckIfTextureIsRedQuestionmark(texture))
      {
        // The sprite covers the whole texture, with its pivot at the centre.
        achievementSprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
      }
      else
      {
        UnityEngine.Object.Destroy(texture);
        texture = null;
      }

      callback(achievementSprite);
    }

    private bool CheckIfTextureIsRedQuestionmark(Texture2D texture)
    {
      return (texture.width == 8 && texture.height == 8);
    }
  }
}
