/*
 * Base for top-bar item counters that read the injected player model. Init caches the
 * CounterValueChanger on the same object, and SetValueText sends each value to it, either jumping
 * straight there or animating.
 */
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Common.Helpers;

namespace Assets.Scripts.Billiards.Modules.Shop.TopBar.Counters
{
	public abstract class ShopBarItemsCounter : StrangeBehaviour
	{
		[Inject]
		public PlayerGamestateModel PlayerGamestateModel { get; set; }

		protected CounterValueChanger valueChanger;


		[PostConstruct]
		public virtual void Init()
		{
			// Subclasses call base.Init before SetValueText, because valueChanger stays null until
			// this runs.
			valueChanger = GetComponent<CounterValueChanger>();
		}

		protected void SetValueText(long value, bool immediatelly = false)
		{
			if (immediatelly)
			{
				valueChanger.SetValueImmediatelly(value);
			}
			else
			{
				valueChanger.SetValue(value);
			}
		}
	}
}
