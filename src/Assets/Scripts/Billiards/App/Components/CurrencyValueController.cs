/*
 * Currency icon that also writes a value string into the first Text on itself or its children.
 */
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.App.Components
{
    public class CurrencyValueController : CurrencyController
    {
        public string Value
        {
            set { GetComponentInChildren<Text>().text = value; }
        }
    }
}
