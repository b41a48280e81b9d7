/*
 * Caches avatar textures in memory, keyed by user id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Billiards.App.Models
{
public class AvatarCacheModel {
    private Dictionary<int, Texture2D> textureCache = new Dictionary<int, Texture2D>();

    public bool HasAvatar(int userId) {
        return textureCache.ContainsKey(userId);
    }

    public void Add(int userId, Texture2D texture) {
        // Adding for an existing id replaces the stored texture.
        textureCache[userId] = texture;
    }

    public Texture2D GetAvatar(int userId) {
        Texture2D result;
        // TryGetValue leaves the result null when the id is absent, so callers get null for an
        // unknown user.
        textureCache.TryGetValue(userId, out result);
        return result;
    }
}
}
