/*
 * Contract for dialog buttons that build their own GameObject when Create is called.
 */
using UnityEngine;

namespace Assets.Scripts.Billiards.App.ModalWindowsManager
{
    public interface DialogWindowButton
    {
        GameObject Create();
    }
}
