/*
 * Turns swipe selections from a SwipeSelectController into GameTypes and raises GameTypeChanged
 * with them. SetGameType moves the selector the other way, from a game type to its index. Swipe
 * indices are used directly as positions in gameTypes, so its order must match the selector's
 * sprites.
 */
using System;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.PlayerProfile
{
  public class ProfileGameSwitcher : StrangeBehaviour
  {
    public event Action<GameTypes> GameTypeChanged;

    [SerializeField]
    private SwipeSelectController GameSelectController;

    [SerializeField]
    public GameTypes[] gameTypes;

    protected override void Start()
    {
      base.Start();

      this.GameSelectController.LeftSwipe  += this.onLeftSwipe;
      this.GameSelectController.RightSwipe += this.onRightSwipe;      
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();

      this.GameSelectController.LeftSwipe  -= this.onLeftSwipe;
      this.GameSelectController.RightSwipe -= this.onRightSwipe;
    }

    private void onRightSwipe(int newSelectedIndex)
    {
      // Both swipe directions report the wrapped index of the newly selected sprite, so both
      // handlers do the same lookup.
      this.GameTypeChanged.Invoke(this.gameTypes[newSelectedIndex]);
    }

    private void onLeftSwipe(int newSelectedIndex)
    {
      this.GameTypeChanged.Invoke(this.gameTypes[newSelectedIndex]);
    }

    public void SetGameType(GameTypes gameType)
    {
      // A game missing from the array gives -1, and the selector wraps that offset to its last
      // sprite.
      int setIndex = Array.IndexOf(this.gameTypes, gameType);
      GameSelectController.SetValue(setIndex);
    }    
  }
}
