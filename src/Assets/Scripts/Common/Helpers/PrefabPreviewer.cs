/*
 * Runs in edit mode to manage a child named Preview. Awake removes any leftover Preview child, and
 * rendering replaces the preview when the sibling PrefabSpawner's prefab differs from
 * currentPrefab. Each render also copies this object's RectTransform onto an existing preview.
 * Disabling deletes the preview, and createPreview returns at once while the application is
 * playing.
 */
using UnityEngine;

namespace Assets.Scripts.Common.Helpers
{
    [ExecuteInEditMode]
    public class PrefabPreviewer : MonoBehaviour
    {
        private GameObject preview;
        private GameObject currentPrefab;

        private void Awake()
        {
            var toDestroy = transform.FindChild("Preview");

            if (toDestroy)
                DestroyImmediate(toDestroy.gameObject);

            replacePreview();
        }

        private void OnRenderObject()
        {
            PrefabSpawner prefabComponent = GetComponent<PrefabSpawner>();
            // Without a PrefabSpawner the preview is left as it is.
            if (prefabComponent != null && currentPrefab != prefabComponent.Prefab)
            {
                replacePreview();
            }

            if (preview == null)
                return;
           GameObjectHelper.CloneRectTransform(gameObject, preview.gameObject);

        }

        private void OnDisable()
        {
            deletePreview();
        }

        public void replacePreview()
        {
            deletePreview();
            createPreview();
        }

        public void deletePreview()
        {
            if (preview != null)
                DestroyImmediate(preview);
        }

        void createPreview()
        {
            if (Application.isPlaying)
                return;
        }
    }
}
