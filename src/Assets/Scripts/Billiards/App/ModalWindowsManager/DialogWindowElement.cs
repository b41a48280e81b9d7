/*
 * Contract for dialog content elements that build their own GameObject when Create is called.
 */
using UnityEngine;
namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public interface DialogWindowElement
    {
        GameObject Create();
    }
}
